using System;
using System.Windows.Forms;

namespace Config
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.groupBox_current_settings = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.drv_xh = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dimtype = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dimCurve = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.maxIo1 = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.maxRioh1 = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.rmin = new System.Windows.Forms.NumericUpDown();
            this.cb_adp = new System.Windows.Forms.CheckBox();
            this.maxPo1 = new System.Windows.Forms.NumericUpDown();
            this.autoSet = new System.Windows.Forms.CheckBox();
            this.lb_outCurrent = new System.Windows.Forms.Label();
            this.outCurrent = new System.Windows.Forms.TextBox();
            this.label120 = new System.Windows.Forms.Label();
            this.lb_outVolts = new System.Windows.Forms.Label();
            this.outVolts = new System.Windows.Forms.TextBox();
            this.label121 = new System.Windows.Forms.Label();
            this.lb_inPower = new System.Windows.Forms.Label();
            this.inPower = new System.Windows.Forms.TextBox();
            this.label86 = new System.Windows.Forms.Label();
            this.button_read_p = new System.Windows.Forms.Button();
            this.button_set_p = new System.Windows.Forms.Button();
            this.bt_savecfg = new System.Windows.Forms.Button();
            this.bt_readcfg = new System.Windows.Forms.Button();
            this.maxRio1 = new System.Windows.Forms.NumericUpDown();
            this.chart_power = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label107 = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button_connect = new System.Windows.Forms.Button();
            this.tp_adjxxx = new System.Windows.Forms.TabPage();
            this.groupBox_jiaozheng_settings = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label47 = new System.Windows.Forms.Label();
            this.jiao_tr2 = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.jiao_rtr2 = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.jiao_rsl = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.button_set_jiao_t2 = new System.Windows.Forms.Button();
            this.button_read_jiao_t2 = new System.Windows.Forms.Button();
            this.bt_jiao10V_read = new System.Windows.Forms.Button();
            this.tb_jiao10Vk1 = new System.Windows.Forms.TextBox();
            this.bt_jiao10V1 = new System.Windows.Forms.Button();
            this.tb_jiao10Vk2 = new System.Windows.Forms.TextBox();
            this.bt_jiao10V2 = new System.Windows.Forms.Button();
            this.tb_jiao10Vk3 = new System.Windows.Forms.TextBox();
            this.bt_jiao10V3 = new System.Windows.Forms.Button();
            this.tb_jiao10Vk4 = new System.Windows.Forms.TextBox();
            this.bt_jiao10V4 = new System.Windows.Forms.Button();
            this.tb_jiao10Vk5 = new System.Windows.Forms.TextBox();
            this.bt_jiao10V5 = new System.Windows.Forms.Button();
            this.tb_jiao10Vk6 = new System.Windows.Forms.TextBox();
            this.bt_jiao10V6 = new System.Windows.Forms.Button();
            this.tb_jiao10Vk7 = new System.Windows.Forms.TextBox();
            this.bt_jiao10V7 = new System.Windows.Forms.Button();
            this.tb_jiao10Vk8 = new System.Windows.Forms.TextBox();
            this.bt_jiao10V8 = new System.Windows.Forms.Button();
            this.tb_jiao10Vk9 = new System.Windows.Forms.TextBox();
            this.bt_jiao10V9 = new System.Windows.Forms.Button();
            this.tb_jiao10Vk10 = new System.Windows.Forms.TextBox();
            this.bt_jiao10V10 = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.jiao_tr = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.jiao_rtr = new System.Windows.Forms.TextBox();
            this.label72 = new System.Windows.Forms.Label();
            this.lb_rsd = new System.Windows.Forms.Label();
            this.jiao_rsd = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_set_jiao_t = new System.Windows.Forms.Button();
            this.button_read_jiao_t = new System.Windows.Forms.Button();
            this.tp_adjCurrent = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.bt_jiaoIr_read = new System.Windows.Forms.Button();
            this.tb_jiaoIk1 = new System.Windows.Forms.TextBox();
            this.bt_jiaoIr1 = new System.Windows.Forms.Button();
            this.tb_jiaoIk2 = new System.Windows.Forms.TextBox();
            this.bt_jiaoIr2 = new System.Windows.Forms.Button();
            this.tb_jiaoIk3 = new System.Windows.Forms.TextBox();
            this.bt_jiaoIr3 = new System.Windows.Forms.Button();
            this.tb_jiaoIk4 = new System.Windows.Forms.TextBox();
            this.bt_jiaoIr4 = new System.Windows.Forms.Button();
            this.tb_jiaoIk5 = new System.Windows.Forms.TextBox();
            this.bt_jiaoIr5 = new System.Windows.Forms.Button();
            this.tb_jiaoIk6 = new System.Windows.Forms.TextBox();
            this.bt_jiaoIr6 = new System.Windows.Forms.Button();
            this.tb_jiaoIk7 = new System.Windows.Forms.TextBox();
            this.bt_jiaoIr7 = new System.Windows.Forms.Button();
            this.tb_jiaoIk8 = new System.Windows.Forms.TextBox();
            this.bt_jiaoIr8 = new System.Windows.Forms.Button();
            this.tb_jiaoIk9 = new System.Windows.Forms.TextBox();
            this.bt_jiaoIr9 = new System.Windows.Forms.Button();
            this.tb_jiaoIk10 = new System.Windows.Forms.TextBox();
            this.bt_jiaoIr10 = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.num_adji_ratio = new System.Windows.Forms.NumericUpDown();
            this.bt_test10 = new System.Windows.Forms.Button();
            this.tb_oc10 = new System.Windows.Forms.TextBox();
            this.tb_op10 = new System.Windows.Forms.TextBox();
            this.bt_test9 = new System.Windows.Forms.Button();
            this.tb_oc9 = new System.Windows.Forms.TextBox();
            this.tb_op9 = new System.Windows.Forms.TextBox();
            this.bt_test8 = new System.Windows.Forms.Button();
            this.tb_oc8 = new System.Windows.Forms.TextBox();
            this.tb_op8 = new System.Windows.Forms.TextBox();
            this.bt_test7 = new System.Windows.Forms.Button();
            this.tb_oc7 = new System.Windows.Forms.TextBox();
            this.tb_op7 = new System.Windows.Forms.TextBox();
            this.bt_test6 = new System.Windows.Forms.Button();
            this.tb_oc6 = new System.Windows.Forms.TextBox();
            this.tb_op6 = new System.Windows.Forms.TextBox();
            this.bt_test5 = new System.Windows.Forms.Button();
            this.tb_oc5 = new System.Windows.Forms.TextBox();
            this.tb_op5 = new System.Windows.Forms.TextBox();
            this.bt_test4 = new System.Windows.Forms.Button();
            this.tb_oc4 = new System.Windows.Forms.TextBox();
            this.tb_op4 = new System.Windows.Forms.TextBox();
            this.bt_test3 = new System.Windows.Forms.Button();
            this.tb_oc3 = new System.Windows.Forms.TextBox();
            this.tb_op3 = new System.Windows.Forms.TextBox();
            this.bt_test2 = new System.Windows.Forms.Button();
            this.tb_oc2 = new System.Windows.Forms.TextBox();
            this.tb_op2 = new System.Windows.Forms.TextBox();
            this.bt_test1 = new System.Windows.Forms.Button();
            this.tb_oc1 = new System.Windows.Forms.TextBox();
            this.tb_op1 = new System.Windows.Forms.TextBox();
            this.bt_test0 = new System.Windows.Forms.Button();
            this.tb_oc0 = new System.Windows.Forms.TextBox();
            this.tb_op0 = new System.Windows.Forms.TextBox();
            this.bt_set_testa = new System.Windows.Forms.Button();
            this.bt_read_testa = new System.Windows.Forms.Button();
            this.checkBox_Repeat_Read = new System.Windows.Forms.CheckBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.drv_gtin = new System.Windows.Forms.TextBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.lfadetime = new System.Windows.Forms.Label();
            this.lb_gtin = new System.Windows.Forms.Label();
            this.fadetime = new System.Windows.Forms.NumericUpDown();
            this.lb_dsn = new System.Windows.Forms.Label();
            this.tb_dsn = new System.Windows.Forms.TextBox();
            this.tb_adcdiv = new System.Windows.Forms.TextBox();
            this.lb_adcdiv = new System.Windows.Forms.Label();
            this.bt_eraseData = new System.Windows.Forms.Button();
            this.tb_ipwm = new System.Windows.Forms.TextBox();
            this.lb_ipwm = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.tb_npot = new System.Windows.Forms.TextBox();
            this.lb_npot = new System.Windows.Forms.Label();
            this.label_khour = new System.Windows.Forms.Label();
            this.lb_drvfw = new System.Windows.Forms.Label();
            this.tb_life = new System.Windows.Forms.TextBox();
            this.fwversion = new System.Windows.Forms.TextBox();
            this.lb_life = new System.Windows.Forms.Label();
            this.tb_testdata = new System.Windows.Forms.TextBox();
            this.lb_testdata = new System.Windows.Forms.Label();
            this.bt_newReaderFW = new System.Windows.Forms.Button();
            this.bt_newDriverFW = new System.Windows.Forms.Button();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.label129 = new System.Windows.Forms.Label();
            this.label_mode = new System.Windows.Forms.Label();
            this.bt_user = new System.Windows.Forms.Button();
            this.bt_moso = new System.Windows.Forms.Button();
            this.tp_system = new System.Windows.Forms.TabPage();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label_reader = new System.Windows.Forms.Label();
            this.label_driver = new System.Windows.Forms.Label();
            this.tp_adjVolt = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bt_adjVinRead = new System.Windows.Forms.Button();
            this.bt_adjVinSet = new System.Windows.Forms.Button();
            this.kvin1 = new System.Windows.Forms.TextBox();
            this.bt_adjVin1 = new System.Windows.Forms.Button();
            this.kvin2 = new System.Windows.Forms.TextBox();
            this.bt_adjVin2 = new System.Windows.Forms.Button();
            this.kvin3 = new System.Windows.Forms.TextBox();
            this.bt_adjVin3 = new System.Windows.Forms.Button();
            this.kvin4 = new System.Windows.Forms.TextBox();
            this.bt_adjVin4 = new System.Windows.Forms.Button();
            this.kvin5 = new System.Windows.Forms.TextBox();
            this.bt_adjVin5 = new System.Windows.Forms.Button();
            this.kvin6 = new System.Windows.Forms.TextBox();
            this.bt_adjVin6 = new System.Windows.Forms.Button();
            this.kvin7 = new System.Windows.Forms.TextBox();
            this.bt_adjVin7 = new System.Windows.Forms.Button();
            this.kvin8 = new System.Windows.Forms.TextBox();
            this.bt_adjVin8 = new System.Windows.Forms.Button();
            this.kvin9 = new System.Windows.Forms.TextBox();
            this.bt_adjVin9 = new System.Windows.Forms.Button();
            this.kvin10 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.bt_adjVin10 = new System.Windows.Forms.Button();
            this.label137 = new System.Windows.Forms.Label();
            this.bt_jiaou_read = new System.Windows.Forms.Button();
            this.bt_jiaou_set = new System.Windows.Forms.Button();
            this.tb_jiaoUk1 = new System.Windows.Forms.TextBox();
            this.bt_jiaoU1 = new System.Windows.Forms.Button();
            this.tb_jiaoUk2 = new System.Windows.Forms.TextBox();
            this.bt_jiaoU2 = new System.Windows.Forms.Button();
            this.tb_jiaoUk3 = new System.Windows.Forms.TextBox();
            this.bt_jiaoU3 = new System.Windows.Forms.Button();
            this.tb_jiaoUk4 = new System.Windows.Forms.TextBox();
            this.bt_jiaoU4 = new System.Windows.Forms.Button();
            this.tb_jiaoUk5 = new System.Windows.Forms.TextBox();
            this.bt_jiaoU5 = new System.Windows.Forms.Button();
            this.tb_jiaoUk6 = new System.Windows.Forms.TextBox();
            this.bt_jiaoU6 = new System.Windows.Forms.Button();
            this.tb_jiaoUk7 = new System.Windows.Forms.TextBox();
            this.bt_jiaoU7 = new System.Windows.Forms.Button();
            this.tb_jiaoUk8 = new System.Windows.Forms.TextBox();
            this.bt_jiaoU8 = new System.Windows.Forms.Button();
            this.tb_jiaoUk9 = new System.Windows.Forms.TextBox();
            this.bt_jiaoU9 = new System.Windows.Forms.Button();
            this.tb_jiaoUk10 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.bt_jiaoU10 = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.tp_otp = new System.Windows.Forms.TabPage();
            this.gbotpSet = new System.Windows.Forms.GroupBox();
            this.label110 = new System.Windows.Forms.Label();
            this.chart_otpd = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.gbotpInfo = new System.Windows.Forms.GroupBox();
            this.label138 = new System.Windows.Forms.Label();
            this.otp_outRatio = new System.Windows.Forms.TextBox();
            this.label_otp_outRatio = new System.Windows.Forms.Label();
            this.label140 = new System.Windows.Forms.Label();
            this.otp_T2 = new System.Windows.Forms.TextBox();
            this.label_otp_T2 = new System.Windows.Forms.Label();
            this.botpd = new System.Windows.Forms.CheckBox();
            this.label142 = new System.Windows.Forms.Label();
            this.otp_T1 = new System.Windows.Forms.TextBox();
            this.label_otp_T1 = new System.Windows.Forms.Label();
            this.bt_otpRead = new System.Windows.Forms.Button();
            this.bt_otpSet = new System.Windows.Forms.Button();
            this.cb_tlmaxd = new System.Windows.Forms.ComboBox();
            this.num_dotp = new System.Windows.Forms.TextBox();
            this.label100 = new System.Windows.Forms.Label();
            this.label98 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.use_hour = new System.Windows.Forms.TextBox();
            this.label80 = new System.Windows.Forms.Label();
            this.drv_tc = new System.Windows.Forms.TextBox();
            this.h_dthmax = new System.Windows.Forms.TextBox();
            this.label79 = new System.Windows.Forms.Label();
            this.label97 = new System.Windows.Forms.Label();
            this.label99 = new System.Windows.Forms.Label();
            this.label84 = new System.Windows.Forms.Label();
            this.drv_tcmax = new System.Windows.Forms.TextBox();
            this.label85 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.drv_thmax = new System.Windows.Forms.TextBox();
            this.label82 = new System.Windows.Forms.Label();
            this.rdDrvOtpInfo = new System.Windows.Forms.Button();
            this.label111 = new System.Windows.Forms.Label();
            this.chart_otpl = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.gbntcInfo = new System.Windows.Forms.GroupBox();
            this.cb_tlmaxl = new System.Windows.Forms.ComboBox();
            this.num_lotp = new System.Windows.Forms.TextBox();
            this.label101 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.label103 = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.lamps_tcmax = new System.Windows.Forms.TextBox();
            this.label95 = new System.Windows.Forms.Label();
            this.label96 = new System.Windows.Forms.Label();
            this.lamps_tc = new System.Windows.Forms.TextBox();
            this.label93 = new System.Windows.Forms.Label();
            this.h_lthmax = new System.Windows.Forms.TextBox();
            this.lamps_thmax = new System.Windows.Forms.TextBox();
            this.label94 = new System.Windows.Forms.Label();
            this.label102 = new System.Windows.Forms.Label();
            this.rdLampsOtpInfo = new System.Windows.Forms.Button();
            this.label91 = new System.Windows.Forms.Label();
            this.gbntcSet = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ntc_B = new System.Windows.Forms.TextBox();
            this.lb_ntc_B = new System.Windows.Forms.Label();
            this.ntc_Rt = new System.Windows.Forms.TextBox();
            this.lb_ntc_Rt = new System.Windows.Forms.Label();
            this.label136 = new System.Windows.Forms.Label();
            this.ntc_outRatio = new System.Windows.Forms.TextBox();
            this.label_ntc_outRatio = new System.Windows.Forms.Label();
            this.label134 = new System.Windows.Forms.Label();
            this.ntc_R2 = new System.Windows.Forms.TextBox();
            this.label_ntc_R2 = new System.Windows.Forms.Label();
            this.botpl = new System.Windows.Forms.CheckBox();
            this.label74 = new System.Windows.Forms.Label();
            this.ntc_R1 = new System.Windows.Forms.TextBox();
            this.label_ntc_R1 = new System.Windows.Forms.Label();
            this.bt_ntcRead = new System.Windows.Forms.Button();
            this.bt_ntcSet = new System.Windows.Forms.Button();
            this.tp_lac = new System.Windows.Forms.TabPage();
            this.chart_lac = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label114 = new System.Windows.Forms.Label();
            this.use_hour_lac = new System.Windows.Forms.TextBox();
            this.label115 = new System.Windows.Forms.Label();
            this.bcr14 = new System.Windows.Forms.NumericUpDown();
            this.bcr13 = new System.Windows.Forms.NumericUpDown();
            this.bcr12 = new System.Windows.Forms.NumericUpDown();
            this.bcr11 = new System.Windows.Forms.NumericUpDown();
            this.bcr10 = new System.Windows.Forms.NumericUpDown();
            this.bcr9 = new System.Windows.Forms.NumericUpDown();
            this.bcr8 = new System.Windows.Forms.NumericUpDown();
            this.bcr7 = new System.Windows.Forms.NumericUpDown();
            this.bcr6 = new System.Windows.Forms.NumericUpDown();
            this.bcr5 = new System.Windows.Forms.NumericUpDown();
            this.bcr4 = new System.Windows.Forms.NumericUpDown();
            this.bcr3 = new System.Windows.Forms.NumericUpDown();
            this.bcr2 = new System.Windows.Forms.NumericUpDown();
            this.bcr1 = new System.Windows.Forms.NumericUpDown();
            this.bct14 = new System.Windows.Forms.NumericUpDown();
            this.bct13 = new System.Windows.Forms.NumericUpDown();
            this.bct12 = new System.Windows.Forms.NumericUpDown();
            this.bct11 = new System.Windows.Forms.NumericUpDown();
            this.bct10 = new System.Windows.Forms.NumericUpDown();
            this.bct9 = new System.Windows.Forms.NumericUpDown();
            this.bct8 = new System.Windows.Forms.NumericUpDown();
            this.bct7 = new System.Windows.Forms.NumericUpDown();
            this.bct6 = new System.Windows.Forms.NumericUpDown();
            this.bct5 = new System.Windows.Forms.NumericUpDown();
            this.bct4 = new System.Windows.Forms.NumericUpDown();
            this.bct3 = new System.Windows.Forms.NumericUpDown();
            this.bct2 = new System.Windows.Forms.NumericUpDown();
            this.bct1 = new System.Windows.Forms.NumericUpDown();
            this.rdLac = new System.Windows.Forms.Button();
            this.default_lac = new System.Windows.Forms.Button();
            this.blac = new System.Windows.Forms.CheckBox();
            this.wrLac = new System.Windows.Forms.Button();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.tp_timing = new System.Windows.Forms.TabPage();
            this.label109 = new System.Windows.Forms.Label();
            this.chart_timing = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label64 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label122 = new System.Windows.Forms.Label();
            this.midnight = new System.Windows.Forms.DateTimePicker();
            this.label58 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.TimType = new System.Windows.Forms.ComboBox();
            this.label51 = new System.Windows.Forms.Label();
            this.dateTimePicker7 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker6 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker5 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker4 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker3 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label125 = new System.Windows.Forms.Label();
            this.label123 = new System.Windows.Forms.Label();
            this.ptma = new System.Windows.Forms.TextBox();
            this.label124 = new System.Windows.Forms.Label();
            this.label116 = new System.Windows.Forms.Label();
            this.poth = new System.Windows.Forms.TextBox();
            this.refDays = new System.Windows.Forms.NumericUpDown();
            this.label105 = new System.Windows.Forms.Label();
            this.label117 = new System.Windows.Forms.Label();
            this.rdTimingDim = new System.Windows.Forms.Button();
            this.label69 = new System.Windows.Forms.Label();
            this.wrTimingDim = new System.Windows.Forms.Button();
            this.t7_ratio = new System.Windows.Forms.NumericUpDown();
            this.label67 = new System.Windows.Forms.Label();
            this.t6_ratio = new System.Windows.Forms.NumericUpDown();
            this.label65 = new System.Windows.Forms.Label();
            this.t5_ratio = new System.Windows.Forms.NumericUpDown();
            this.label63 = new System.Windows.Forms.Label();
            this.t4_ratio = new System.Windows.Forms.NumericUpDown();
            this.label61 = new System.Windows.Forms.Label();
            this.t3_ratio = new System.Windows.Forms.NumericUpDown();
            this.label59 = new System.Windows.Forms.Label();
            this.t2_ratio = new System.Windows.Forms.NumericUpDown();
            this.label57 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.t1_ratio = new System.Windows.Forms.NumericUpDown();
            this.label54 = new System.Windows.Forms.Label();
            this.tp_dimming = new System.Windows.Forms.TabPage();
            this.label106 = new System.Windows.Forms.Label();
            this.chart_dim = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label113 = new System.Windows.Forms.Label();
            this.label112 = new System.Windows.Forms.Label();
            this.dimVolts = new System.Windows.Forms.TextBox();
            this.dimming_dir = new System.Windows.Forms.ComboBox();
            this.label71 = new System.Windows.Forms.Label();
            this.signal_volts = new System.Windows.Forms.ComboBox();
            this.label73 = new System.Windows.Forms.Label();
            this.rdSignalDim = new System.Windows.Forms.Button();
            this.wrSignalDim = new System.Windows.Forms.Button();
            this.tp_NB = new System.Windows.Forms.TabPage();
            this.label108 = new System.Windows.Forms.Label();
            this.chart_NB = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBox_read_param = new System.Windows.Forms.GroupBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.dimNBVal = new System.Windows.Forms.TextBox();
            this.use_th = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.use_cph = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.lampsTempature = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.vsb_nb = new System.Windows.Forms.VScrollBar();
            this.label20 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.drvTempature = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.jzinfoB = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.button_read_all = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.Pout = new System.Windows.Forms.TextBox();
            this.tp_dali = new System.Windows.Forms.TabPage();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.label66 = new System.Windows.Forms.Label();
            this.chart_dali = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.bt_off = new System.Windows.Forms.Button();
            this.dimDaliVal = new System.Windows.Forms.TextBox();
            this.bt_max = new System.Windows.Forms.Button();
            this.bt_centre = new System.Windows.Forms.Button();
            this.bt_min = new System.Windows.Forms.Button();
            this.vsb_dali = new System.Windows.Forms.VScrollBar();
            this.label68 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tp_ntc = new System.Windows.Forms.TabPage();
            this.tp_adjPower = new System.Windows.Forms.TabPage();
            this.tp_update = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.Pfo1 = new System.Windows.Forms.TextBox();
            this.Pfo2 = new System.Windows.Forms.TextBox();
            this.Pfo3 = new System.Windows.Forms.TextBox();
            this.kpf1 = new System.Windows.Forms.TextBox();
            this.Pfo4 = new System.Windows.Forms.TextBox();
            this.kpf2 = new System.Windows.Forms.TextBox();
            this.Pfo5 = new System.Windows.Forms.TextBox();
            this.kpf3 = new System.Windows.Forms.TextBox();
            this.Pfo6 = new System.Windows.Forms.TextBox();
            this.kpf4 = new System.Windows.Forms.TextBox();
            this.Pfo7 = new System.Windows.Forms.TextBox();
            this.kpf5 = new System.Windows.Forms.TextBox();
            this.Pfo8 = new System.Windows.Forms.TextBox();
            this.kpf6 = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.kpf7 = new System.Windows.Forms.TextBox();
            this.Pfo9 = new System.Windows.Forms.TextBox();
            this.Pfo10 = new System.Windows.Forms.TextBox();
            this.kpf8 = new System.Windows.Forms.TextBox();
            this.kpf9 = new System.Windows.Forms.TextBox();
            this.kpf10 = new System.Windows.Forms.TextBox();
            this.textBox43 = new System.Windows.Forms.TextBox();
            this.textBox44 = new System.Windows.Forms.TextBox();
            this.textBox45 = new System.Windows.Forms.TextBox();
            this.textBox46 = new System.Windows.Forms.TextBox();
            this.textBox47 = new System.Windows.Forms.TextBox();
            this.textBox48 = new System.Windows.Forms.TextBox();
            this.textBox49 = new System.Windows.Forms.TextBox();
            this.textBox50 = new System.Windows.Forms.TextBox();
            this.textBox51 = new System.Windows.Forms.TextBox();
            this.textBox52 = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.bt_pfor1 = new System.Windows.Forms.Button();
            this.bt_pfor2 = new System.Windows.Forms.Button();
            this.Pf1 = new System.Windows.Forms.TextBox();
            this.Pf2 = new System.Windows.Forms.TextBox();
            this.bt_pfor3 = new System.Windows.Forms.Button();
            this.bt_pfor4 = new System.Windows.Forms.Button();
            this.Pf3 = new System.Windows.Forms.TextBox();
            this.Pf4 = new System.Windows.Forms.TextBox();
            this.bt_pfor5 = new System.Windows.Forms.Button();
            this.bt_pfor6 = new System.Windows.Forms.Button();
            this.Pf5 = new System.Windows.Forms.TextBox();
            this.Pf6 = new System.Windows.Forms.TextBox();
            this.bt_pfor7 = new System.Windows.Forms.Button();
            this.bt_pfor8 = new System.Windows.Forms.Button();
            this.Pf7 = new System.Windows.Forms.TextBox();
            this.Pf8 = new System.Windows.Forms.TextBox();
            this.kpf_read = new System.Windows.Forms.Button();
            this.kpf_set = new System.Windows.Forms.Button();
            this.bt_pfor9 = new System.Windows.Forms.Button();
            this.bt_pfor10 = new System.Windows.Forms.Button();
            this.label36 = new System.Windows.Forms.Label();
            this.Pf9 = new System.Windows.Forms.TextBox();
            this.Pf10 = new System.Windows.Forms.TextBox();
            this.Po1 = new System.Windows.Forms.TextBox();
            this.maxPi = new System.Windows.Forms.TextBox();
            this.Po2 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.Po3 = new System.Windows.Forms.TextBox();
            this.kpi1 = new System.Windows.Forms.TextBox();
            this.Po4 = new System.Windows.Forms.TextBox();
            this.kpi2 = new System.Windows.Forms.TextBox();
            this.Po5 = new System.Windows.Forms.TextBox();
            this.kpi3 = new System.Windows.Forms.TextBox();
            this.Po6 = new System.Windows.Forms.TextBox();
            this.kpi4 = new System.Windows.Forms.TextBox();
            this.Po7 = new System.Windows.Forms.TextBox();
            this.kpi5 = new System.Windows.Forms.TextBox();
            this.Po8 = new System.Windows.Forms.TextBox();
            this.kpi6 = new System.Windows.Forms.TextBox();
            this.label135 = new System.Windows.Forms.Label();
            this.kpi7 = new System.Windows.Forms.TextBox();
            this.Po9 = new System.Windows.Forms.TextBox();
            this.Po10 = new System.Windows.Forms.TextBox();
            this.kpi8 = new System.Windows.Forms.TextBox();
            this.kpi9 = new System.Windows.Forms.TextBox();
            this.kpi10 = new System.Windows.Forms.TextBox();
            this.textBox24 = new System.Windows.Forms.TextBox();
            this.textBox25 = new System.Windows.Forms.TextBox();
            this.textBox26 = new System.Windows.Forms.TextBox();
            this.textBox27 = new System.Windows.Forms.TextBox();
            this.textBox28 = new System.Windows.Forms.TextBox();
            this.textBox29 = new System.Windows.Forms.TextBox();
            this.textBox30 = new System.Windows.Forms.TextBox();
            this.textBox31 = new System.Windows.Forms.TextBox();
            this.textBox32 = new System.Windows.Forms.TextBox();
            this.textBox33 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.bt_por1 = new System.Windows.Forms.Button();
            this.bt_por2 = new System.Windows.Forms.Button();
            this.Pi1 = new System.Windows.Forms.TextBox();
            this.Pi2 = new System.Windows.Forms.TextBox();
            this.bt_por3 = new System.Windows.Forms.Button();
            this.bt_por4 = new System.Windows.Forms.Button();
            this.Pi3 = new System.Windows.Forms.TextBox();
            this.Pi4 = new System.Windows.Forms.TextBox();
            this.bt_por5 = new System.Windows.Forms.Button();
            this.bt_por6 = new System.Windows.Forms.Button();
            this.Pi5 = new System.Windows.Forms.TextBox();
            this.Pi6 = new System.Windows.Forms.TextBox();
            this.bt_por7 = new System.Windows.Forms.Button();
            this.bt_por8 = new System.Windows.Forms.Button();
            this.Pi7 = new System.Windows.Forms.TextBox();
            this.Pi8 = new System.Windows.Forms.TextBox();
            this.kpi_read = new System.Windows.Forms.Button();
            this.kpi_set = new System.Windows.Forms.Button();
            this.bt_por9 = new System.Windows.Forms.Button();
            this.bt_por10 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.Pi9 = new System.Windows.Forms.TextBox();
            this.Pi10 = new System.Windows.Forms.TextBox();
            this.nSwVer = new System.Windows.Forms.TextBox();
            this.label127 = new System.Windows.Forms.Label();
            this.nHwVer = new System.Windows.Forms.TextBox();
            this.label126 = new System.Windows.Forms.Label();
            this.dgv_update = new System.Windows.Forms.DataGridView();
            this.bt_update = new System.Windows.Forms.Button();
            this.newSw = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.DevAddr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HwId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SwId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NewSWVer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.openNewSw = new System.Windows.Forms.OpenFileDialog();
            this.timer5 = new System.Windows.Forms.Timer(this.components);
            this.timer6 = new System.Windows.Forms.Timer(this.components);
            this.timer8 = new System.Windows.Forms.Timer(this.components);
            this.bt_lang = new System.Windows.Forms.Button();
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.bt_scanport = new System.Windows.Forms.Button();
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.pictureBox_logo = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox_current_settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxRioh1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPo1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxIo1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxRio1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rmin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_power)).BeginInit();
            this.groupBox12.SuspendLayout();
            this.tp_adjxxx.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox_jiaozheng_settings.SuspendLayout();
            this.tp_adjCurrent.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_adji_ratio)).BeginInit();
            this.groupBox14.SuspendLayout();
            this.groupBox16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fadetime)).BeginInit();
            this.groupBox15.SuspendLayout();
            this.tp_system.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.tp_adjVolt.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tp_otp.SuspendLayout();
            this.gbotpSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_otpd)).BeginInit();
            this.gbotpInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_otpl)).BeginInit();
            this.gbntcInfo.SuspendLayout();
            this.gbntcSet.SuspendLayout();
            this.tp_lac.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_lac)).BeginInit();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bcr14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct1)).BeginInit();
            this.tp_timing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_timing)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.refDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.t7_ratio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.t6_ratio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.t5_ratio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.t4_ratio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.t3_ratio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.t2_ratio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.t1_ratio)).BeginInit();
            this.tp_dimming.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_dim)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.tp_NB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_NB)).BeginInit();
            this.groupBox_read_param.SuspendLayout();
            this.tp_dali.SuspendLayout();
            this.groupBox13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_dali)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tp_ntc.SuspendLayout();
            this.tp_adjPower.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tp_update.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_update)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_current_settings
            // 
            this.groupBox_current_settings.Controls.Add(this.label3);
            this.groupBox_current_settings.Controls.Add(this.drv_xh);
            this.groupBox_current_settings.Controls.Add(this.label4);
            this.groupBox_current_settings.Controls.Add(this.dimtype);
            this.groupBox_current_settings.Controls.Add(this.label6);
            this.groupBox_current_settings.Controls.Add(this.dimCurve);
            this.groupBox_current_settings.Controls.Add(this.label15);
            this.groupBox_current_settings.Controls.Add(this.maxIo1);
            this.groupBox_current_settings.Controls.Add(this.label18);
            this.groupBox_current_settings.Controls.Add(this.maxRioh1);
            this.groupBox_current_settings.Controls.Add(this.label22);
            this.groupBox_current_settings.Controls.Add(this.rmin);
            this.groupBox_current_settings.Controls.Add(this.cb_adp);
            this.groupBox_current_settings.Controls.Add(this.maxPo1);
            this.groupBox_current_settings.Controls.Add(this.autoSet);
            this.groupBox_current_settings.Controls.Add(this.lb_outCurrent);
            this.groupBox_current_settings.Controls.Add(this.outCurrent);
            this.groupBox_current_settings.Controls.Add(this.label120);
            this.groupBox_current_settings.Controls.Add(this.lb_outVolts);
            this.groupBox_current_settings.Controls.Add(this.outVolts);
            this.groupBox_current_settings.Controls.Add(this.label121);
            this.groupBox_current_settings.Controls.Add(this.lb_inPower);
            this.groupBox_current_settings.Controls.Add(this.inPower);
            this.groupBox_current_settings.Controls.Add(this.label86);
            this.groupBox_current_settings.Controls.Add(this.button_read_p);
            this.groupBox_current_settings.Controls.Add(this.button_set_p);
            this.groupBox_current_settings.Controls.Add(this.bt_savecfg);
            this.groupBox_current_settings.Controls.Add(this.bt_readcfg);
            this.groupBox_current_settings.Location = new System.Drawing.Point(7, 40);
            this.groupBox_current_settings.Name = "groupBox_current_settings";
            this.groupBox_current_settings.Size = new System.Drawing.Size(400, 264);
            this.groupBox_current_settings.TabIndex = 29;
            this.groupBox_current_settings.TabStop = false;
            this.groupBox_current_settings.Text = "Current Settings";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 18);
            this.label3.TabIndex = 0;
            this.label3.Text = "Model";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // drv_xh
            // 
            this.drv_xh.FormattingEnabled = true;
            this.drv_xh.Location = new System.Drawing.Point(128, 20);
            this.drv_xh.Name = "drv_xh";
            this.drv_xh.Size = new System.Drawing.Size(116, 22);
            this.drv_xh.TabIndex = 1;
            this.drv_xh.SelectedIndexChanged += new System.EventHandler(this.drv_xh_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 18);
            this.label4.TabIndex = 2;
            this.label4.Text = "Dim Type";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dimtype
            // 
            this.dimtype.FormattingEnabled = true;
            this.dimtype.Location = new System.Drawing.Point(128, 48);
            this.dimtype.Name = "dimtype";
            this.dimtype.Size = new System.Drawing.Size(116, 22);
            this.dimtype.TabIndex = 3;
            this.dimtype.SelectedIndexChanged += new System.EventHandler(this.changeDimtype);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(10, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(112, 18);
            this.label6.TabIndex = 4;
            this.label6.Text = "Dim Curve";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dimCurve
            // 
            this.dimCurve.FormattingEnabled = true;
            this.dimCurve.Location = new System.Drawing.Point(128, 76);
            this.dimCurve.Name = "dimCurve";
            this.dimCurve.Size = new System.Drawing.Size(116, 22);
            this.dimCurve.TabIndex = 5;
            this.dimCurve.SelectedIndexChanged += new System.EventHandler(this.onChagedselCure);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(10, 106);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(112, 18);
            this.label15.TabIndex = 6;
            this.label15.Text = "Max Current(mA)";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // maxIo1
            // 
            this.maxIo1.Location = new System.Drawing.Point(128, 104);
            this.maxIo1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.maxIo1.Name = "maxIo1";
            this.maxIo1.Size = new System.Drawing.Size(116, 22);
            this.maxIo1.TabIndex = 7;
            this.maxIo1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maxIo1.Value = new decimal(new int[] {
            700,
            0,
            0,
            0});
            this.maxIo1.ValueChanged += new System.EventHandler(this.max_current_ValueChanged);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(10, 134);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(112, 18);
            this.label18.TabIndex = 8;
            this.label18.Text = "Max Ratio(%)";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // maxRioh1
            // 
            this.maxRioh1.Location = new System.Drawing.Point(128, 132);
            this.maxRioh1.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.maxRioh1.Name = "maxRioh1";
            this.maxRioh1.Size = new System.Drawing.Size(116, 22);
            this.maxRioh1.TabIndex = 9;
            this.maxRioh1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maxRioh1.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.maxRioh1.ValueChanged += new System.EventHandler(this.rmax100_ValueChanged);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(10, 162);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(112, 18);
            this.label22.TabIndex = 10;
            this.label22.Text = "Min Ratio(%)";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rmin
            // 
            this.rmin.Location = new System.Drawing.Point(128, 160);
            this.rmin.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.rmin.Name = "rmin";
            this.rmin.Size = new System.Drawing.Size(116, 22);
            this.rmin.TabIndex = 11;
            this.rmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.rmin.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.rmin.ValueChanged += new System.EventHandler(this.rmin_ValueChanged);
            // 
            // cb_adp
            // 
            this.cb_adp.AutoSize = true;
            this.cb_adp.Location = new System.Drawing.Point(10, 190);
            this.cb_adp.Name = "cb_adp";
            this.cb_adp.Size = new System.Drawing.Size(114, 18);
            this.cb_adp.TabIndex = 12;
            this.cb_adp.Text = "Max Power(W)";
            this.cb_adp.UseVisualStyleBackColor = true;
            this.cb_adp.CheckedChanged += new System.EventHandler(this.cb_adp_CheckedChanged);
            // 
            // maxPo1
            // 
            this.maxPo1.Location = new System.Drawing.Point(128, 188);
            this.maxPo1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.maxPo1.Name = "maxPo1";
            this.maxPo1.Size = new System.Drawing.Size(116, 22);
            this.maxPo1.TabIndex = 13;
            this.maxPo1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maxPo1.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.maxPo1.ValueChanged += new System.EventHandler(this.maxPower_ValueChanged);
            // 
            // autoSet
            // 
            this.autoSet.AutoSize = true;
            this.autoSet.Location = new System.Drawing.Point(10, 218);
            this.autoSet.Name = "autoSet";
            this.autoSet.Size = new System.Drawing.Size(74, 18);
            this.autoSet.TabIndex = 14;
            this.autoSet.Text = "Auto Set";
            this.autoSet.UseVisualStyleBackColor = true;
            this.autoSet.CheckedChanged += new System.EventHandler(this.autoSet_CheckedChanged);
            // 
            // lb_outCurrent
            // 
            this.lb_outCurrent.Location = new System.Drawing.Point(254, 22);
            this.lb_outCurrent.Name = "lb_outCurrent";
            this.lb_outCurrent.Size = new System.Drawing.Size(130, 18);
            this.lb_outCurrent.TabIndex = 15;
            this.lb_outCurrent.Text = "Output Current";
            this.lb_outCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // outCurrent
            // 
            this.outCurrent.Location = new System.Drawing.Point(254, 42);
            this.outCurrent.Name = "outCurrent";
            this.outCurrent.Size = new System.Drawing.Size(90, 22);
            this.outCurrent.TabIndex = 16;
            this.outCurrent.Text = "0";
            this.outCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label120
            // 
            this.label120.Location = new System.Drawing.Point(348, 44);
            this.label120.Name = "label120";
            this.label120.Size = new System.Drawing.Size(40, 18);
            this.label120.TabIndex = 17;
            this.label120.Text = "mA";
            this.label120.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_outVolts
            // 
            this.lb_outVolts.Location = new System.Drawing.Point(254, 74);
            this.lb_outVolts.Name = "lb_outVolts";
            this.lb_outVolts.Size = new System.Drawing.Size(130, 18);
            this.lb_outVolts.TabIndex = 18;
            this.lb_outVolts.Text = "Output Volts";
            this.lb_outVolts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // outVolts
            // 
            this.outVolts.Location = new System.Drawing.Point(254, 94);
            this.outVolts.Name = "outVolts";
            this.outVolts.Size = new System.Drawing.Size(90, 22);
            this.outVolts.TabIndex = 19;
            this.outVolts.Text = "0";
            this.outVolts.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label121
            // 
            this.label121.Location = new System.Drawing.Point(348, 96);
            this.label121.Name = "label121";
            this.label121.Size = new System.Drawing.Size(40, 18);
            this.label121.TabIndex = 20;
            this.label121.Text = "V";
            this.label121.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_inPower
            // 
            this.lb_inPower.Location = new System.Drawing.Point(254, 126);
            this.lb_inPower.Name = "lb_inPower";
            this.lb_inPower.Size = new System.Drawing.Size(130, 18);
            this.lb_inPower.TabIndex = 21;
            this.lb_inPower.Text = "Input Power";
            this.lb_inPower.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // inPower
            // 
            this.inPower.Location = new System.Drawing.Point(254, 146);
            this.inPower.Name = "inPower";
            this.inPower.ReadOnly = true;
            this.inPower.Size = new System.Drawing.Size(90, 22);
            this.inPower.TabIndex = 22;
            this.inPower.Text = "0";
            this.inPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label86
            // 
            this.label86.Location = new System.Drawing.Point(348, 148);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(40, 18);
            this.label86.TabIndex = 23;
            this.label86.Text = "W";
            this.label86.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_read_p
            // 
            this.button_read_p.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_read_p.Location = new System.Drawing.Point(254, 188);
            this.button_read_p.Name = "button_read_p";
            this.button_read_p.Size = new System.Drawing.Size(65, 25);
            this.button_read_p.TabIndex = 24;
            this.button_read_p.Text = "Read";
            this.button_read_p.UseVisualStyleBackColor = true;
            this.button_read_p.Click += new System.EventHandler(this.button_read_para_Click);
            // 
            // button_set_p
            // 
            this.button_set_p.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_set_p.Location = new System.Drawing.Point(325, 188);
            this.button_set_p.Name = "button_set_p";
            this.button_set_p.Size = new System.Drawing.Size(65, 25);
            this.button_set_p.TabIndex = 25;
            this.button_set_p.Text = "Set";
            this.button_set_p.UseVisualStyleBackColor = true;
            this.button_set_p.Click += new System.EventHandler(this.button_set_para_Click);
            // 
            // bt_savecfg
            // 
            this.bt_savecfg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_savecfg.Location = new System.Drawing.Point(325, 218);
            this.bt_savecfg.Name = "bt_savecfg";
            this.bt_savecfg.Size = new System.Drawing.Size(65, 25);
            this.bt_savecfg.TabIndex = 26;
            this.bt_savecfg.Text = "Save cfg";
            this.bt_savecfg.UseVisualStyleBackColor = true;
            this.bt_savecfg.Click += new System.EventHandler(this.bt_savecfg_Click);
            // 
            // bt_readcfg
            // 
            this.bt_readcfg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_readcfg.Location = new System.Drawing.Point(254, 218);
            this.bt_readcfg.Name = "bt_readcfg";
            this.bt_readcfg.Size = new System.Drawing.Size(65, 25);
            this.bt_readcfg.TabIndex = 27;
            this.bt_readcfg.Text = "Load cfg";
            this.bt_readcfg.UseVisualStyleBackColor = true;
            this.bt_readcfg.Click += new System.EventHandler(this.bt_readcfg_Click);
            // 
            // maxRio1
            // 
            this.maxRio1.Location = new System.Drawing.Point(12, 258);
            this.maxRio1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.maxRio1.Name = "maxRio1";
            this.maxRio1.Size = new System.Drawing.Size(120, 22);
            this.maxRio1.TabIndex = 46;
            this.maxRio1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maxRio1.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.maxRio1.ValueChanged += new System.EventHandler(this.rmax_ValueChanged);
            // 
            // chart_power
            // 
            this.chart_power.BackColor = System.Drawing.SystemColors.Control;
            chartArea1.AxisX.Minimum = 0D;
            chartArea1.AxisX.Title = "Current(mA)";
            chartArea1.AxisX.TitleAlignment = System.Drawing.StringAlignment.Far;
            chartArea1.AxisY.Minimum = 0D;
            chartArea1.AxisY.Title = "Voltage(V)";
            chartArea1.AxisY.TitleAlignment = System.Drawing.StringAlignment.Far;
            chartArea1.BackColor = System.Drawing.SystemColors.Control;
            chartArea1.Name = "ChartArea1";
            this.chart_power.ChartAreas.Add(chartArea1);
            this.chart_power.Cursor = System.Windows.Forms.Cursors.Cross;
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chart_power.Legends.Add(legend1);
            this.chart_power.Location = new System.Drawing.Point(413, 40);
            this.chart_power.Name = "chart_power";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Legend1";
            series1.Name = "sph";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Color = System.Drawing.Color.Blue;
            series2.Legend = "Legend1";
            series2.Name = "spc";
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series3.Color = System.Drawing.Color.Lime;
            series3.Legend = "Legend1";
            series3.Name = "sCurXY";
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series4.Color = System.Drawing.Color.Fuchsia;
            series4.Legend = "Legend1";
            series4.Name = "sMax";
            this.chart_power.Series.Add(series1);
            this.chart_power.Series.Add(series2);
            this.chart_power.Series.Add(series3);
            this.chart_power.Series.Add(series4);
            this.chart_power.Size = new System.Drawing.Size(400, 244);
            this.chart_power.TabIndex = 30;
            this.chart_power.Text = "chart1";
            // 
            // label107
            // 
            this.label107.AutoSize = true;
            this.label107.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label107.Location = new System.Drawing.Point(577, 288);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(72, 14);
            this.label107.TabIndex = 33;
            this.label107.Text = "Power Curve";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.richTextBox1);
            this.groupBox12.Location = new System.Drawing.Point(822, 3);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(408, 732);
            this.groupBox12.TabIndex = 32;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Message";
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(6, 21);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(396, 705);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            this.richTextBox1.ContentsResized += new System.Windows.Forms.ContentsResizedEventHandler(this.richTextBox1_ContentsResized);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(555, 10);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(150, 22);
            this.comboBox1.TabIndex = 37;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // button_connect
            // 
            this.button_connect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_connect.Location = new System.Drawing.Point(715, 10);
            this.button_connect.Name = "button_connect";
            this.button_connect.Size = new System.Drawing.Size(92, 22);
            this.button_connect.TabIndex = 38;
            this.button_connect.Text = "Connect";
            this.button_connect.UseVisualStyleBackColor = true;
            this.button_connect.Click += new System.EventHandler(this.button_connect_Click);
            // 
            // tp_adjxxx
            // 
            this.tp_adjxxx.BackColor = System.Drawing.Color.Gainsboro;
            this.tp_adjxxx.Controls.Add(this.groupBox_jiaozheng_settings);
            this.tp_adjxxx.Controls.Add(this.groupBox3);
            this.tp_adjxxx.Controls.Add(this.groupBox5);
            this.tp_adjxxx.Location = new System.Drawing.Point(4, 23);
            this.tp_adjxxx.Name = "tp_adjxxx";
            this.tp_adjxxx.Padding = new System.Windows.Forms.Padding(3);
            this.tp_adjxxx.Size = new System.Drawing.Size(807, 400);
            this.tp_adjxxx.TabIndex = 5;
            this.tp_adjxxx.Text = "Adjust Others";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label47);
            this.groupBox3.Controls.Add(this.jiao_tr2);
            this.groupBox3.Controls.Add(this.label45);
            this.groupBox3.Controls.Add(this.label44);
            this.groupBox3.Controls.Add(this.jiao_rtr2);
            this.groupBox3.Controls.Add(this.label48);
            this.groupBox3.Controls.Add(this.label46);
            this.groupBox3.Controls.Add(this.jiao_rsl);
            this.groupBox3.Controls.Add(this.label43);
            this.groupBox3.Controls.Add(this.button_set_jiao_t2);
            this.groupBox3.Controls.Add(this.button_read_jiao_t2);
            this.groupBox3.Location = new System.Drawing.Point(20, 145);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(343, 120);
            this.groupBox3.TabIndex = 27;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Lamps Temp. Meter";
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(10, 24);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(120, 18);
            this.label47.TabIndex = 13;
            this.label47.Text = "Tr";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // jiao_tr2
            // 
            this.jiao_tr2.Location = new System.Drawing.Point(132, 22);
            this.jiao_tr2.Name = "jiao_tr2";
            this.jiao_tr2.Size = new System.Drawing.Size(73, 22);
            this.jiao_tr2.TabIndex = 14;
            this.jiao_tr2.Text = "25";
            this.jiao_tr2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.jiao_tr2.Leave += new System.EventHandler(this.textBox_jiao_tr2_Leave);
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(210, 24);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(30, 18);
            this.label45.TabIndex = 15;
            this.label45.Text = "℃";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(10, 52);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(120, 18);
            this.label44.TabIndex = 16;
            this.label44.Text = "Rtr";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // jiao_rtr2
            // 
            this.jiao_rtr2.Location = new System.Drawing.Point(132, 50);
            this.jiao_rtr2.Name = "jiao_rtr2";
            this.jiao_rtr2.Size = new System.Drawing.Size(73, 22);
            this.jiao_rtr2.TabIndex = 17;
            this.jiao_rtr2.Text = "100000";
            this.jiao_rtr2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.jiao_rtr2.Leave += new System.EventHandler(this.textBox_jiao_rtr2_Leave);
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(210, 52);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(30, 18);
            this.label48.TabIndex = 18;
            this.label48.Text = "Ω";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_set_jiao_t2
            // 
            this.button_set_jiao_t2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_set_jiao_t2.Location = new System.Drawing.Point(250, 50);
            this.button_set_jiao_t2.Name = "button_set_jiao_t2";
            this.button_set_jiao_t2.Size = new System.Drawing.Size(80, 22);
            this.button_set_jiao_t2.TabIndex = 22;
            this.button_set_jiao_t2.Text = "Set";
            this.button_set_jiao_t2.UseVisualStyleBackColor = true;
            this.button_set_jiao_t2.Click += new System.EventHandler(this.button_set_jiao_t2_Click);
            // 
            // button_read_jiao_t2
            // 
            this.button_read_jiao_t2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_read_jiao_t2.Location = new System.Drawing.Point(250, 78);
            this.button_read_jiao_t2.Name = "button_read_jiao_t2";
            this.button_read_jiao_t2.Size = new System.Drawing.Size(80, 22);
            this.button_read_jiao_t2.TabIndex = 23;
            this.button_read_jiao_t2.Text = "Read";
            this.button_read_jiao_t2.UseVisualStyleBackColor = true;
            this.button_read_jiao_t2.Click += new System.EventHandler(this.button_read_jiao_t2_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.bt_jiao10V_read);
            this.groupBox5.Controls.Add(this.tb_jiao10Vk1);
            this.groupBox5.Controls.Add(this.bt_jiao10V1);
            this.groupBox5.Controls.Add(this.tb_jiao10Vk2);
            this.groupBox5.Controls.Add(this.bt_jiao10V2);
            this.groupBox5.Controls.Add(this.tb_jiao10Vk3);
            this.groupBox5.Controls.Add(this.bt_jiao10V3);
            this.groupBox5.Controls.Add(this.tb_jiao10Vk4);
            this.groupBox5.Controls.Add(this.bt_jiao10V4);
            this.groupBox5.Controls.Add(this.tb_jiao10Vk5);
            this.groupBox5.Controls.Add(this.bt_jiao10V5);
            this.groupBox5.Controls.Add(this.tb_jiao10Vk6);
            this.groupBox5.Controls.Add(this.bt_jiao10V6);
            this.groupBox5.Controls.Add(this.tb_jiao10Vk7);
            this.groupBox5.Controls.Add(this.bt_jiao10V7);
            this.groupBox5.Controls.Add(this.tb_jiao10Vk8);
            this.groupBox5.Controls.Add(this.bt_jiao10V8);
            this.groupBox5.Controls.Add(this.tb_jiao10Vk9);
            this.groupBox5.Controls.Add(this.bt_jiao10V9);
            this.groupBox5.Controls.Add(this.tb_jiao10Vk10);
            this.groupBox5.Controls.Add(this.bt_jiao10V10);
            this.groupBox5.Controls.Add(this.label29);
            this.groupBox5.Controls.Add(this.label30);
            this.groupBox5.Location = new System.Drawing.Point(411, 13);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(354, 376);
            this.groupBox5.TabIndex = 28;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "10V Volt Meter";
            // 
            // bt_jiao10V_read
            // 
            this.bt_jiao10V_read.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiao10V_read.Location = new System.Drawing.Point(230, 334);
            this.bt_jiao10V_read.Name = "bt_jiao10V_read";
            this.bt_jiao10V_read.Size = new System.Drawing.Size(74, 22);
            this.bt_jiao10V_read.TabIndex = 44;
            this.bt_jiao10V_read.Text = "Read";
            this.bt_jiao10V_read.UseVisualStyleBackColor = true;
            this.bt_jiao10V_read.Click += new System.EventHandler(this.bt_jiao10V_read_Click);
            // 
            // tb_jiao10Vk1
            // 
            this.tb_jiao10Vk1.Location = new System.Drawing.Point(230, 306);
            this.tb_jiao10Vk1.Name = "tb_jiao10Vk1";
            this.tb_jiao10Vk1.ReadOnly = true;
            this.tb_jiao10Vk1.Size = new System.Drawing.Size(73, 22);
            this.tb_jiao10Vk1.TabIndex = 41;
            this.tb_jiao10Vk1.Text = "400";
            this.tb_jiao10Vk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiao10V1
            // 
            this.bt_jiao10V1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiao10V1.Enabled = false;
            this.bt_jiao10V1.Location = new System.Drawing.Point(76, 306);
            this.bt_jiao10V1.Name = "bt_jiao10V1";
            this.bt_jiao10V1.Size = new System.Drawing.Size(80, 22);
            this.bt_jiao10V1.TabIndex = 40;
            this.bt_jiao10V1.Text = "10%";
            this.bt_jiao10V1.UseVisualStyleBackColor = true;
            this.bt_jiao10V1.Click += new System.EventHandler(this.bt_jiao10V1_Click);
            // 
            // tb_jiao10Vk2
            // 
            this.tb_jiao10Vk2.Location = new System.Drawing.Point(230, 278);
            this.tb_jiao10Vk2.Name = "tb_jiao10Vk2";
            this.tb_jiao10Vk2.ReadOnly = true;
            this.tb_jiao10Vk2.Size = new System.Drawing.Size(73, 22);
            this.tb_jiao10Vk2.TabIndex = 38;
            this.tb_jiao10Vk2.Text = "800";
            this.tb_jiao10Vk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiao10V2
            // 
            this.bt_jiao10V2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiao10V2.Enabled = false;
            this.bt_jiao10V2.Location = new System.Drawing.Point(76, 278);
            this.bt_jiao10V2.Name = "bt_jiao10V2";
            this.bt_jiao10V2.Size = new System.Drawing.Size(80, 22);
            this.bt_jiao10V2.TabIndex = 37;
            this.bt_jiao10V2.Text = "20%";
            this.bt_jiao10V2.UseVisualStyleBackColor = true;
            this.bt_jiao10V2.Click += new System.EventHandler(this.bt_jiao10V2_Click);
            // 
            // tb_jiao10Vk3
            // 
            this.tb_jiao10Vk3.Location = new System.Drawing.Point(230, 250);
            this.tb_jiao10Vk3.Name = "tb_jiao10Vk3";
            this.tb_jiao10Vk3.ReadOnly = true;
            this.tb_jiao10Vk3.Size = new System.Drawing.Size(73, 22);
            this.tb_jiao10Vk3.TabIndex = 35;
            this.tb_jiao10Vk3.Text = "1200";
            this.tb_jiao10Vk3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiao10V3
            // 
            this.bt_jiao10V3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiao10V3.Enabled = false;
            this.bt_jiao10V3.Location = new System.Drawing.Point(76, 250);
            this.bt_jiao10V3.Name = "bt_jiao10V3";
            this.bt_jiao10V3.Size = new System.Drawing.Size(80, 22);
            this.bt_jiao10V3.TabIndex = 34;
            this.bt_jiao10V3.Text = "30%";
            this.bt_jiao10V3.UseVisualStyleBackColor = true;
            this.bt_jiao10V3.Click += new System.EventHandler(this.bt_jiao10V3_Click);
            // 
            // tb_jiao10Vk4
            // 
            this.tb_jiao10Vk4.Location = new System.Drawing.Point(230, 222);
            this.tb_jiao10Vk4.Name = "tb_jiao10Vk4";
            this.tb_jiao10Vk4.ReadOnly = true;
            this.tb_jiao10Vk4.Size = new System.Drawing.Size(73, 22);
            this.tb_jiao10Vk4.TabIndex = 32;
            this.tb_jiao10Vk4.Text = "1600";
            this.tb_jiao10Vk4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiao10V4
            // 
            this.bt_jiao10V4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiao10V4.Enabled = false;
            this.bt_jiao10V4.Location = new System.Drawing.Point(76, 222);
            this.bt_jiao10V4.Name = "bt_jiao10V4";
            this.bt_jiao10V4.Size = new System.Drawing.Size(80, 22);
            this.bt_jiao10V4.TabIndex = 31;
            this.bt_jiao10V4.Text = "40%";
            this.bt_jiao10V4.UseVisualStyleBackColor = true;
            this.bt_jiao10V4.Click += new System.EventHandler(this.bt_jiao10V4_Click);
            // 
            // tb_jiao10Vk5
            // 
            this.tb_jiao10Vk5.Location = new System.Drawing.Point(230, 194);
            this.tb_jiao10Vk5.Name = "tb_jiao10Vk5";
            this.tb_jiao10Vk5.ReadOnly = true;
            this.tb_jiao10Vk5.Size = new System.Drawing.Size(73, 22);
            this.tb_jiao10Vk5.TabIndex = 29;
            this.tb_jiao10Vk5.Text = "2000";
            this.tb_jiao10Vk5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiao10V5
            // 
            this.bt_jiao10V5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiao10V5.Enabled = false;
            this.bt_jiao10V5.Location = new System.Drawing.Point(76, 194);
            this.bt_jiao10V5.Name = "bt_jiao10V5";
            this.bt_jiao10V5.Size = new System.Drawing.Size(80, 22);
            this.bt_jiao10V5.TabIndex = 28;
            this.bt_jiao10V5.Text = "50%";
            this.bt_jiao10V5.UseVisualStyleBackColor = true;
            this.bt_jiao10V5.Click += new System.EventHandler(this.bt_jiao10V5_Click);
            // 
            // tb_jiao10Vk6
            // 
            this.tb_jiao10Vk6.Location = new System.Drawing.Point(230, 166);
            this.tb_jiao10Vk6.Name = "tb_jiao10Vk6";
            this.tb_jiao10Vk6.ReadOnly = true;
            this.tb_jiao10Vk6.Size = new System.Drawing.Size(73, 22);
            this.tb_jiao10Vk6.TabIndex = 26;
            this.tb_jiao10Vk6.Text = "2400";
            this.tb_jiao10Vk6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiao10V6
            // 
            this.bt_jiao10V6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiao10V6.Enabled = false;
            this.bt_jiao10V6.Location = new System.Drawing.Point(76, 166);
            this.bt_jiao10V6.Name = "bt_jiao10V6";
            this.bt_jiao10V6.Size = new System.Drawing.Size(80, 22);
            this.bt_jiao10V6.TabIndex = 25;
            this.bt_jiao10V6.Text = "60%";
            this.bt_jiao10V6.UseVisualStyleBackColor = true;
            this.bt_jiao10V6.Click += new System.EventHandler(this.bt_jiao10V6_Click);
            // 
            // tb_jiao10Vk7
            // 
            this.tb_jiao10Vk7.Location = new System.Drawing.Point(230, 138);
            this.tb_jiao10Vk7.Name = "tb_jiao10Vk7";
            this.tb_jiao10Vk7.ReadOnly = true;
            this.tb_jiao10Vk7.Size = new System.Drawing.Size(73, 22);
            this.tb_jiao10Vk7.TabIndex = 23;
            this.tb_jiao10Vk7.Text = "2800";
            this.tb_jiao10Vk7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiao10V7
            // 
            this.bt_jiao10V7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiao10V7.Enabled = false;
            this.bt_jiao10V7.Location = new System.Drawing.Point(76, 138);
            this.bt_jiao10V7.Name = "bt_jiao10V7";
            this.bt_jiao10V7.Size = new System.Drawing.Size(80, 22);
            this.bt_jiao10V7.TabIndex = 22;
            this.bt_jiao10V7.Text = "70%";
            this.bt_jiao10V7.UseVisualStyleBackColor = true;
            this.bt_jiao10V7.Click += new System.EventHandler(this.bt_jiao10V7_Click);
            // 
            // tb_jiao10Vk8
            // 
            this.tb_jiao10Vk8.Location = new System.Drawing.Point(230, 110);
            this.tb_jiao10Vk8.Name = "tb_jiao10Vk8";
            this.tb_jiao10Vk8.ReadOnly = true;
            this.tb_jiao10Vk8.Size = new System.Drawing.Size(73, 22);
            this.tb_jiao10Vk8.TabIndex = 20;
            this.tb_jiao10Vk8.Text = "3200";
            this.tb_jiao10Vk8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiao10V8
            // 
            this.bt_jiao10V8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiao10V8.Enabled = false;
            this.bt_jiao10V8.Location = new System.Drawing.Point(76, 110);
            this.bt_jiao10V8.Name = "bt_jiao10V8";
            this.bt_jiao10V8.Size = new System.Drawing.Size(80, 22);
            this.bt_jiao10V8.TabIndex = 19;
            this.bt_jiao10V8.Text = "80%";
            this.bt_jiao10V8.UseVisualStyleBackColor = true;
            this.bt_jiao10V8.Click += new System.EventHandler(this.bt_jiao10V8_Click);
            // 
            // tb_jiao10Vk9
            // 
            this.tb_jiao10Vk9.Location = new System.Drawing.Point(230, 82);
            this.tb_jiao10Vk9.Name = "tb_jiao10Vk9";
            this.tb_jiao10Vk9.ReadOnly = true;
            this.tb_jiao10Vk9.Size = new System.Drawing.Size(73, 22);
            this.tb_jiao10Vk9.TabIndex = 17;
            this.tb_jiao10Vk9.Text = "3600";
            this.tb_jiao10Vk9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiao10V9
            // 
            this.bt_jiao10V9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiao10V9.Enabled = false;
            this.bt_jiao10V9.Location = new System.Drawing.Point(76, 82);
            this.bt_jiao10V9.Name = "bt_jiao10V9";
            this.bt_jiao10V9.Size = new System.Drawing.Size(80, 22);
            this.bt_jiao10V9.TabIndex = 16;
            this.bt_jiao10V9.Text = "90%";
            this.bt_jiao10V9.UseVisualStyleBackColor = true;
            this.bt_jiao10V9.Click += new System.EventHandler(this.bt_jiao10V9_Click);
            // 
            // tb_jiao10Vk10
            // 
            this.tb_jiao10Vk10.Location = new System.Drawing.Point(230, 54);
            this.tb_jiao10Vk10.Name = "tb_jiao10Vk10";
            this.tb_jiao10Vk10.ReadOnly = true;
            this.tb_jiao10Vk10.Size = new System.Drawing.Size(73, 22);
            this.tb_jiao10Vk10.TabIndex = 14;
            this.tb_jiao10Vk10.Text = "4000";
            this.tb_jiao10Vk10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiao10V10
            // 
            this.bt_jiao10V10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiao10V10.Enabled = false;
            this.bt_jiao10V10.Location = new System.Drawing.Point(76, 54);
            this.bt_jiao10V10.Name = "bt_jiao10V10";
            this.bt_jiao10V10.Size = new System.Drawing.Size(80, 22);
            this.bt_jiao10V10.TabIndex = 13;
            this.bt_jiao10V10.Text = "100%";
            this.bt_jiao10V10.UseVisualStyleBackColor = true;
            this.bt_jiao10V10.Click += new System.EventHandler(this.bt_jiao10V10_Click);
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(77, 28);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(80, 14);
            this.label29.TabIndex = 11;
            this.label29.Text = "10V mV";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(231, 28);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(73, 14);
            this.label30.TabIndex = 12;
            this.label30.Text = "K10v";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox_jiaozheng_settings
            // 
            this.groupBox_jiaozheng_settings.Controls.Add(this.label31);
            this.groupBox_jiaozheng_settings.Controls.Add(this.jiao_tr);
            this.groupBox_jiaozheng_settings.Controls.Add(this.label32);
            this.groupBox_jiaozheng_settings.Controls.Add(this.label70);
            this.groupBox_jiaozheng_settings.Controls.Add(this.jiao_rtr);
            this.groupBox_jiaozheng_settings.Controls.Add(this.label72);
            this.groupBox_jiaozheng_settings.Controls.Add(this.lb_rsd);
            this.groupBox_jiaozheng_settings.Controls.Add(this.jiao_rsd);
            this.groupBox_jiaozheng_settings.Controls.Add(this.label1);
            this.groupBox_jiaozheng_settings.Controls.Add(this.button_set_jiao_t);
            this.groupBox_jiaozheng_settings.Controls.Add(this.button_read_jiao_t);
            this.groupBox_jiaozheng_settings.Location = new System.Drawing.Point(20, 13);
            this.groupBox_jiaozheng_settings.Name = "groupBox_jiaozheng_settings";
            this.groupBox_jiaozheng_settings.Size = new System.Drawing.Size(343, 120);
            this.groupBox_jiaozheng_settings.TabIndex = 26;
            this.groupBox_jiaozheng_settings.TabStop = false;
            this.groupBox_jiaozheng_settings.Text = "Driver Temp. Meter";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(10, 24);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(120, 18);
            this.label31.TabIndex = 13;
            this.label31.Text = "Tr";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // jiao_tr
            // 
            this.jiao_tr.Location = new System.Drawing.Point(132, 22);
            this.jiao_tr.Name = "jiao_tr";
            this.jiao_tr.Size = new System.Drawing.Size(73, 22);
            this.jiao_tr.TabIndex = 14;
            this.jiao_tr.Text = "25";
            this.jiao_tr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.jiao_tr.Leave += new System.EventHandler(this.textBox_jiao_tr_Leave);
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(210, 24);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(30, 18);
            this.label32.TabIndex = 15;
            this.label32.Text = "℃";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label70
            // 
            this.label70.Location = new System.Drawing.Point(10, 52);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(120, 18);
            this.label70.TabIndex = 16;
            this.label70.Text = "Rtr";
            this.label70.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // jiao_rtr
            // 
            this.jiao_rtr.Location = new System.Drawing.Point(132, 50);
            this.jiao_rtr.Name = "jiao_rtr";
            this.jiao_rtr.Size = new System.Drawing.Size(73, 22);
            this.jiao_rtr.TabIndex = 17;
            this.jiao_rtr.Text = "100000";
            this.jiao_rtr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.jiao_rtr.Leave += new System.EventHandler(this.textBox_jiao_rtr_Leave);
            // 
            // label72
            // 
            this.label72.Location = new System.Drawing.Point(210, 52);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(30, 18);
            this.label72.TabIndex = 18;
            this.label72.Text = "Ω";
            this.label72.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_set_jiao_t
            // 
            this.button_set_jiao_t.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_set_jiao_t.Location = new System.Drawing.Point(250, 50);
            this.button_set_jiao_t.Name = "button_set_jiao_t";
            this.button_set_jiao_t.Size = new System.Drawing.Size(80, 22);
            this.button_set_jiao_t.TabIndex = 22;
            this.button_set_jiao_t.Text = "Set";
            this.button_set_jiao_t.UseVisualStyleBackColor = true;
            this.button_set_jiao_t.Click += new System.EventHandler(this.button_set_jiao_t_Click);
            // 
            // button_read_jiao_t
            // 
            this.button_read_jiao_t.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_read_jiao_t.Location = new System.Drawing.Point(250, 78);
            this.button_read_jiao_t.Name = "button_read_jiao_t";
            this.button_read_jiao_t.Size = new System.Drawing.Size(80, 22);
            this.button_read_jiao_t.TabIndex = 23;
            this.button_read_jiao_t.Text = "Read";
            this.button_read_jiao_t.UseVisualStyleBackColor = true;
            this.button_read_jiao_t.Click += new System.EventHandler(this.button_read_jiao_t_Click);
            // 
            // tp_adjCurrent
            // 
            this.tp_adjCurrent.BackColor = System.Drawing.Color.Gainsboro;
            this.tp_adjCurrent.Controls.Add(this.groupBox2);
            this.tp_adjCurrent.Controls.Add(this.groupBox14);
            this.tp_adjCurrent.Location = new System.Drawing.Point(4, 23);
            this.tp_adjCurrent.Name = "tp_adjCurrent";
            this.tp_adjCurrent.Padding = new System.Windows.Forms.Padding(3);
            this.tp_adjCurrent.Size = new System.Drawing.Size(807, 400);
            this.tp_adjCurrent.TabIndex = 3;
            this.tp_adjCurrent.Text = "Adjust Current";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bt_jiaoIr_read);
            this.groupBox2.Controls.Add(this.tb_jiaoIk1);
            this.groupBox2.Controls.Add(this.bt_jiaoIr1);
            this.groupBox2.Controls.Add(this.tb_jiaoIk2);
            this.groupBox2.Controls.Add(this.bt_jiaoIr2);
            this.groupBox2.Controls.Add(this.tb_jiaoIk3);
            this.groupBox2.Controls.Add(this.bt_jiaoIr3);
            this.groupBox2.Controls.Add(this.tb_jiaoIk4);
            this.groupBox2.Controls.Add(this.bt_jiaoIr4);
            this.groupBox2.Controls.Add(this.tb_jiaoIk5);
            this.groupBox2.Controls.Add(this.bt_jiaoIr5);
            this.groupBox2.Controls.Add(this.tb_jiaoIk6);
            this.groupBox2.Controls.Add(this.bt_jiaoIr6);
            this.groupBox2.Controls.Add(this.tb_jiaoIk7);
            this.groupBox2.Controls.Add(this.bt_jiaoIr7);
            this.groupBox2.Controls.Add(this.tb_jiaoIk8);
            this.groupBox2.Controls.Add(this.bt_jiaoIr8);
            this.groupBox2.Controls.Add(this.tb_jiaoIk9);
            this.groupBox2.Controls.Add(this.bt_jiaoIr9);
            this.groupBox2.Controls.Add(this.tb_jiaoIk10);
            this.groupBox2.Controls.Add(this.bt_jiaoIr10);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Location = new System.Drawing.Point(20, 13);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(343, 376);
            this.groupBox2.TabIndex = 25;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Output Current Meter";
            // 
            // bt_jiaoIr_read
            // 
            this.bt_jiaoIr_read.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiaoIr_read.Location = new System.Drawing.Point(230, 334);
            this.bt_jiaoIr_read.Name = "bt_jiaoIr_read";
            this.bt_jiaoIr_read.Size = new System.Drawing.Size(74, 22);
            this.bt_jiaoIr_read.TabIndex = 44;
            this.bt_jiaoIr_read.Text = "Read";
            this.bt_jiaoIr_read.UseVisualStyleBackColor = true;
            this.bt_jiaoIr_read.Click += new System.EventHandler(this.bt_jiaoIr_read_Click);
            // 
            // tb_jiaoIk1
            // 
            this.tb_jiaoIk1.Location = new System.Drawing.Point(230, 306);
            this.tb_jiaoIk1.Name = "tb_jiaoIk1";
            this.tb_jiaoIk1.ReadOnly = true;
            this.tb_jiaoIk1.Size = new System.Drawing.Size(73, 22);
            this.tb_jiaoIk1.TabIndex = 41;
            this.tb_jiaoIk1.Text = "400";
            this.tb_jiaoIk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiaoIr1
            // 
            this.bt_jiaoIr1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiaoIr1.Enabled = false;
            this.bt_jiaoIr1.Location = new System.Drawing.Point(76, 306);
            this.bt_jiaoIr1.Name = "bt_jiaoIr1";
            this.bt_jiaoIr1.Size = new System.Drawing.Size(80, 22);
            this.bt_jiaoIr1.TabIndex = 40;
            this.bt_jiaoIr1.Text = "10%";
            this.bt_jiaoIr1.UseVisualStyleBackColor = true;
            this.bt_jiaoIr1.Click += new System.EventHandler(this.bt_jiaoIr1_Click);
            // 
            // tb_jiaoIk2
            // 
            this.tb_jiaoIk2.Location = new System.Drawing.Point(230, 278);
            this.tb_jiaoIk2.Name = "tb_jiaoIk2";
            this.tb_jiaoIk2.ReadOnly = true;
            this.tb_jiaoIk2.Size = new System.Drawing.Size(73, 22);
            this.tb_jiaoIk2.TabIndex = 38;
            this.tb_jiaoIk2.Text = "800";
            this.tb_jiaoIk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiaoIr2
            // 
            this.bt_jiaoIr2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiaoIr2.Enabled = false;
            this.bt_jiaoIr2.Location = new System.Drawing.Point(76, 278);
            this.bt_jiaoIr2.Name = "bt_jiaoIr2";
            this.bt_jiaoIr2.Size = new System.Drawing.Size(80, 22);
            this.bt_jiaoIr2.TabIndex = 37;
            this.bt_jiaoIr2.Text = "20%";
            this.bt_jiaoIr2.UseVisualStyleBackColor = true;
            this.bt_jiaoIr2.Click += new System.EventHandler(this.bt_jiaoIr2_Click);
            // 
            // tb_jiaoIk3
            // 
            this.tb_jiaoIk3.Location = new System.Drawing.Point(230, 250);
            this.tb_jiaoIk3.Name = "tb_jiaoIk3";
            this.tb_jiaoIk3.ReadOnly = true;
            this.tb_jiaoIk3.Size = new System.Drawing.Size(73, 22);
            this.tb_jiaoIk3.TabIndex = 35;
            this.tb_jiaoIk3.Text = "1200";
            this.tb_jiaoIk3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiaoIr3
            // 
            this.bt_jiaoIr3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiaoIr3.Enabled = false;
            this.bt_jiaoIr3.Location = new System.Drawing.Point(76, 250);
            this.bt_jiaoIr3.Name = "bt_jiaoIr3";
            this.bt_jiaoIr3.Size = new System.Drawing.Size(80, 22);
            this.bt_jiaoIr3.TabIndex = 34;
            this.bt_jiaoIr3.Text = "30%";
            this.bt_jiaoIr3.UseVisualStyleBackColor = true;
            this.bt_jiaoIr3.Click += new System.EventHandler(this.bt_jiaoIr3_Click);
            // 
            // tb_jiaoIk4
            // 
            this.tb_jiaoIk4.Location = new System.Drawing.Point(230, 222);
            this.tb_jiaoIk4.Name = "tb_jiaoIk4";
            this.tb_jiaoIk4.ReadOnly = true;
            this.tb_jiaoIk4.Size = new System.Drawing.Size(73, 22);
            this.tb_jiaoIk4.TabIndex = 32;
            this.tb_jiaoIk4.Text = "1600";
            this.tb_jiaoIk4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiaoIr4
            // 
            this.bt_jiaoIr4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiaoIr4.Enabled = false;
            this.bt_jiaoIr4.Location = new System.Drawing.Point(76, 222);
            this.bt_jiaoIr4.Name = "bt_jiaoIr4";
            this.bt_jiaoIr4.Size = new System.Drawing.Size(80, 22);
            this.bt_jiaoIr4.TabIndex = 31;
            this.bt_jiaoIr4.Text = "40%";
            this.bt_jiaoIr4.UseVisualStyleBackColor = true;
            this.bt_jiaoIr4.Click += new System.EventHandler(this.bt_jiaoIr4_Click);
            // 
            // tb_jiaoIk5
            // 
            this.tb_jiaoIk5.Location = new System.Drawing.Point(230, 194);
            this.tb_jiaoIk5.Name = "tb_jiaoIk5";
            this.tb_jiaoIk5.ReadOnly = true;
            this.tb_jiaoIk5.Size = new System.Drawing.Size(73, 22);
            this.tb_jiaoIk5.TabIndex = 29;
            this.tb_jiaoIk5.Text = "2000";
            this.tb_jiaoIk5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiaoIr5
            // 
            this.bt_jiaoIr5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiaoIr5.Enabled = false;
            this.bt_jiaoIr5.Location = new System.Drawing.Point(76, 194);
            this.bt_jiaoIr5.Name = "bt_jiaoIr5";
            this.bt_jiaoIr5.Size = new System.Drawing.Size(80, 22);
            this.bt_jiaoIr5.TabIndex = 28;
            this.bt_jiaoIr5.Text = "50%";
            this.bt_jiaoIr5.UseVisualStyleBackColor = true;
            this.bt_jiaoIr5.Click += new System.EventHandler(this.bt_jiaoIr5_Click);
            // 
            // tb_jiaoIk6
            // 
            this.tb_jiaoIk6.Location = new System.Drawing.Point(230, 166);
            this.tb_jiaoIk6.Name = "tb_jiaoIk6";
            this.tb_jiaoIk6.ReadOnly = true;
            this.tb_jiaoIk6.Size = new System.Drawing.Size(73, 22);
            this.tb_jiaoIk6.TabIndex = 26;
            this.tb_jiaoIk6.Text = "2400";
            this.tb_jiaoIk6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiaoIr6
            // 
            this.bt_jiaoIr6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiaoIr6.Enabled = false;
            this.bt_jiaoIr6.Location = new System.Drawing.Point(76, 166);
            this.bt_jiaoIr6.Name = "bt_jiaoIr6";
            this.bt_jiaoIr6.Size = new System.Drawing.Size(80, 22);
            this.bt_jiaoIr6.TabIndex = 25;
            this.bt_jiaoIr6.Text = "60%";
            this.bt_jiaoIr6.UseVisualStyleBackColor = true;
            this.bt_jiaoIr6.Click += new System.EventHandler(this.bt_jiaoIr6_Click);
            // 
            // tb_jiaoIk7
            // 
            this.tb_jiaoIk7.Location = new System.Drawing.Point(230, 138);
            this.tb_jiaoIk7.Name = "tb_jiaoIk7";
            this.tb_jiaoIk7.ReadOnly = true;
            this.tb_jiaoIk7.Size = new System.Drawing.Size(73, 22);
            this.tb_jiaoIk7.TabIndex = 23;
            this.tb_jiaoIk7.Text = "2800";
            this.tb_jiaoIk7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiaoIr7
            // 
            this.bt_jiaoIr7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiaoIr7.Enabled = false;
            this.bt_jiaoIr7.Location = new System.Drawing.Point(76, 138);
            this.bt_jiaoIr7.Name = "bt_jiaoIr7";
            this.bt_jiaoIr7.Size = new System.Drawing.Size(80, 22);
            this.bt_jiaoIr7.TabIndex = 22;
            this.bt_jiaoIr7.Text = "70%";
            this.bt_jiaoIr7.UseVisualStyleBackColor = true;
            this.bt_jiaoIr7.Click += new System.EventHandler(this.bt_jiaoIr7_Click);
            // 
            // tb_jiaoIk8
            // 
            this.tb_jiaoIk8.Location = new System.Drawing.Point(230, 110);
            this.tb_jiaoIk8.Name = "tb_jiaoIk8";
            this.tb_jiaoIk8.ReadOnly = true;
            this.tb_jiaoIk8.Size = new System.Drawing.Size(73, 22);
            this.tb_jiaoIk8.TabIndex = 20;
            this.tb_jiaoIk8.Text = "3200";
            this.tb_jiaoIk8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiaoIr8
            // 
            this.bt_jiaoIr8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiaoIr8.Enabled = false;
            this.bt_jiaoIr8.Location = new System.Drawing.Point(76, 110);
            this.bt_jiaoIr8.Name = "bt_jiaoIr8";
            this.bt_jiaoIr8.Size = new System.Drawing.Size(80, 22);
            this.bt_jiaoIr8.TabIndex = 19;
            this.bt_jiaoIr8.Text = "80%";
            this.bt_jiaoIr8.UseVisualStyleBackColor = true;
            this.bt_jiaoIr8.Click += new System.EventHandler(this.bt_jiaoIr8_Click);
            // 
            // tb_jiaoIk9
            // 
            this.tb_jiaoIk9.Location = new System.Drawing.Point(230, 82);
            this.tb_jiaoIk9.Name = "tb_jiaoIk9";
            this.tb_jiaoIk9.ReadOnly = true;
            this.tb_jiaoIk9.Size = new System.Drawing.Size(73, 22);
            this.tb_jiaoIk9.TabIndex = 17;
            this.tb_jiaoIk9.Text = "3600";
            this.tb_jiaoIk9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiaoIr9
            // 
            this.bt_jiaoIr9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiaoIr9.Enabled = false;
            this.bt_jiaoIr9.Location = new System.Drawing.Point(76, 82);
            this.bt_jiaoIr9.Name = "bt_jiaoIr9";
            this.bt_jiaoIr9.Size = new System.Drawing.Size(80, 22);
            this.bt_jiaoIr9.TabIndex = 16;
            this.bt_jiaoIr9.Text = "90%";
            this.bt_jiaoIr9.UseVisualStyleBackColor = true;
            this.bt_jiaoIr9.Click += new System.EventHandler(this.bt_jiaoIr9_Click);
            // 
            // tb_jiaoIk10
            // 
            this.tb_jiaoIk10.Location = new System.Drawing.Point(230, 54);
            this.tb_jiaoIk10.Name = "tb_jiaoIk10";
            this.tb_jiaoIk10.ReadOnly = true;
            this.tb_jiaoIk10.Size = new System.Drawing.Size(73, 22);
            this.tb_jiaoIk10.TabIndex = 14;
            this.tb_jiaoIk10.Text = "4000";
            this.tb_jiaoIk10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_jiaoIr10
            // 
            this.bt_jiaoIr10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_jiaoIr10.Enabled = false;
            this.bt_jiaoIr10.Location = new System.Drawing.Point(76, 54);
            this.bt_jiaoIr10.Name = "bt_jiaoIr10";
            this.bt_jiaoIr10.Size = new System.Drawing.Size(80, 22);
            this.bt_jiaoIr10.TabIndex = 13;
            this.bt_jiaoIr10.Text = "100%";
            this.bt_jiaoIr10.UseVisualStyleBackColor = true;
            this.bt_jiaoIr10.Click += new System.EventHandler(this.bt_jiaoIr10_Click);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(77, 28);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(80, 14);
            this.label23.TabIndex = 11;
            this.label23.Text = "Iout mA";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(231, 28);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(73, 14);
            this.label24.TabIndex = 12;
            this.label24.Text = "Kio";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.label25);
            this.groupBox14.Controls.Add(this.label26);
            this.groupBox14.Controls.Add(this.label27);
            this.groupBox14.Controls.Add(this.num_adji_ratio);
            this.groupBox14.Controls.Add(this.bt_test10);
            this.groupBox14.Controls.Add(this.tb_oc10);
            this.groupBox14.Controls.Add(this.tb_op10);
            this.groupBox14.Controls.Add(this.bt_test9);
            this.groupBox14.Controls.Add(this.tb_oc9);
            this.groupBox14.Controls.Add(this.tb_op9);
            this.groupBox14.Controls.Add(this.bt_test8);
            this.groupBox14.Controls.Add(this.tb_oc8);
            this.groupBox14.Controls.Add(this.tb_op8);
            this.groupBox14.Controls.Add(this.bt_test7);
            this.groupBox14.Controls.Add(this.tb_oc7);
            this.groupBox14.Controls.Add(this.tb_op7);
            this.groupBox14.Controls.Add(this.bt_test6);
            this.groupBox14.Controls.Add(this.tb_oc6);
            this.groupBox14.Controls.Add(this.tb_op6);
            this.groupBox14.Controls.Add(this.bt_test5);
            this.groupBox14.Controls.Add(this.tb_oc5);
            this.groupBox14.Controls.Add(this.tb_op5);
            this.groupBox14.Controls.Add(this.bt_test4);
            this.groupBox14.Controls.Add(this.tb_oc4);
            this.groupBox14.Controls.Add(this.tb_op4);
            this.groupBox14.Controls.Add(this.bt_test3);
            this.groupBox14.Controls.Add(this.tb_oc3);
            this.groupBox14.Controls.Add(this.tb_op3);
            this.groupBox14.Controls.Add(this.bt_test2);
            this.groupBox14.Controls.Add(this.tb_oc2);
            this.groupBox14.Controls.Add(this.tb_op2);
            this.groupBox14.Controls.Add(this.bt_test1);
            this.groupBox14.Controls.Add(this.tb_oc1);
            this.groupBox14.Controls.Add(this.tb_op1);
            this.groupBox14.Controls.Add(this.bt_test0);
            this.groupBox14.Controls.Add(this.tb_oc0);
            this.groupBox14.Controls.Add(this.tb_op0);
            this.groupBox14.Controls.Add(this.bt_set_testa);
            this.groupBox14.Controls.Add(this.bt_read_testa);
            this.groupBox14.Location = new System.Drawing.Point(411, 13);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(354, 376);
            this.groupBox14.TabIndex = 26;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Output Current Test";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(118, 28);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(73, 14);
            this.label25.TabIndex = 0;
            this.label25.Text = "Iout mA";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(206, 28);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(73, 14);
            this.label26.TabIndex = 1;
            this.label26.Text = "PWM";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(290, 28);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(56, 14);
            this.label27.TabIndex = 2;
            this.label27.Text = "Ratio ‰";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // num_adji_ratio
            // 
            this.num_adji_ratio.Location = new System.Drawing.Point(290, 48);
            this.num_adji_ratio.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.num_adji_ratio.Name = "num_adji_ratio";
            this.num_adji_ratio.Size = new System.Drawing.Size(56, 22);
            this.num_adji_ratio.TabIndex = 3;
            this.num_adji_ratio.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.num_adji_ratio.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.num_adji_ratio.ValueChanged += new System.EventHandler(this.num_adji_ratio_ValueChanged);
            // 
            // bt_test10
            // 
            this.bt_test10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_test10.Location = new System.Drawing.Point(20, 48);
            this.bt_test10.Name = "bt_test10";
            this.bt_test10.Size = new System.Drawing.Size(80, 22);
            this.bt_test10.TabIndex = 4;
            this.bt_test10.Text = "100%";
            this.bt_test10.UseVisualStyleBackColor = true;
            this.bt_test10.Click += new System.EventHandler(this.bt_test10_Click);
            // 
            // tb_oc10
            // 
            this.tb_oc10.Location = new System.Drawing.Point(118, 48);
            this.tb_oc10.Name = "tb_oc10";
            this.tb_oc10.Size = new System.Drawing.Size(73, 22);
            this.tb_oc10.TabIndex = 5;
            this.tb_oc10.Text = "0";
            this.tb_oc10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_oc10.TextChanged += new System.EventHandler(this.tb_oc10_TextChanged);
            // 
            // tb_op10
            // 
            this.tb_op10.Location = new System.Drawing.Point(206, 48);
            this.tb_op10.Name = "tb_op10";
            this.tb_op10.ReadOnly = true;
            this.tb_op10.Size = new System.Drawing.Size(73, 22);
            this.tb_op10.TabIndex = 6;
            this.tb_op10.Text = "0";
            this.tb_op10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_test9
            // 
            this.bt_test9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_test9.Location = new System.Drawing.Point(20, 74);
            this.bt_test9.Name = "bt_test9";
            this.bt_test9.Size = new System.Drawing.Size(80, 22);
            this.bt_test9.TabIndex = 7;
            this.bt_test9.Text = "90%";
            this.bt_test9.UseVisualStyleBackColor = true;
            this.bt_test9.Click += new System.EventHandler(this.bt_test9_Click);
            // 
            // tb_oc9
            // 
            this.tb_oc9.Location = new System.Drawing.Point(118, 74);
            this.tb_oc9.Name = "tb_oc9";
            this.tb_oc9.Size = new System.Drawing.Size(73, 22);
            this.tb_oc9.TabIndex = 8;
            this.tb_oc9.Text = "0";
            this.tb_oc9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_oc9.TextChanged += new System.EventHandler(this.tb_oc10_TextChanged);
            // 
            // tb_op9
            // 
            this.tb_op9.Location = new System.Drawing.Point(206, 74);
            this.tb_op9.Name = "tb_op9";
            this.tb_op9.ReadOnly = true;
            this.tb_op9.Size = new System.Drawing.Size(73, 22);
            this.tb_op9.TabIndex = 9;
            this.tb_op9.Text = "0";
            this.tb_op9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_test8
            // 
            this.bt_test8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_test8.Location = new System.Drawing.Point(20, 100);
            this.bt_test8.Name = "bt_test8";
            this.bt_test8.Size = new System.Drawing.Size(80, 22);
            this.bt_test8.TabIndex = 10;
            this.bt_test8.Text = "80%";
            this.bt_test8.UseVisualStyleBackColor = true;
            this.bt_test8.Click += new System.EventHandler(this.bt_test8_Click);
            // 
            // tb_oc8
            // 
            this.tb_oc8.Location = new System.Drawing.Point(118, 100);
            this.tb_oc8.Name = "tb_oc8";
            this.tb_oc8.Size = new System.Drawing.Size(73, 22);
            this.tb_oc8.TabIndex = 11;
            this.tb_oc8.Text = "0";
            this.tb_oc8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_oc8.TextChanged += new System.EventHandler(this.tb_oc10_TextChanged);
            // 
            // tb_op8
            // 
            this.tb_op8.Location = new System.Drawing.Point(206, 100);
            this.tb_op8.Name = "tb_op8";
            this.tb_op8.ReadOnly = true;
            this.tb_op8.Size = new System.Drawing.Size(73, 22);
            this.tb_op8.TabIndex = 12;
            this.tb_op8.Text = "0";
            this.tb_op8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_test7
            // 
            this.bt_test7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_test7.Location = new System.Drawing.Point(20, 126);
            this.bt_test7.Name = "bt_test7";
            this.bt_test7.Size = new System.Drawing.Size(80, 22);
            this.bt_test7.TabIndex = 13;
            this.bt_test7.Text = "70%";
            this.bt_test7.UseVisualStyleBackColor = true;
            this.bt_test7.Click += new System.EventHandler(this.bt_test7_Click);
            // 
            // tb_oc7
            // 
            this.tb_oc7.Location = new System.Drawing.Point(118, 126);
            this.tb_oc7.Name = "tb_oc7";
            this.tb_oc7.Size = new System.Drawing.Size(73, 22);
            this.tb_oc7.TabIndex = 14;
            this.tb_oc7.Text = "0";
            this.tb_oc7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_oc7.TextChanged += new System.EventHandler(this.tb_oc10_TextChanged);
            // 
            // tb_op7
            // 
            this.tb_op7.Location = new System.Drawing.Point(206, 126);
            this.tb_op7.Name = "tb_op7";
            this.tb_op7.ReadOnly = true;
            this.tb_op7.Size = new System.Drawing.Size(73, 22);
            this.tb_op7.TabIndex = 15;
            this.tb_op7.Text = "0";
            this.tb_op7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_test6
            // 
            this.bt_test6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_test6.Location = new System.Drawing.Point(20, 152);
            this.bt_test6.Name = "bt_test6";
            this.bt_test6.Size = new System.Drawing.Size(80, 22);
            this.bt_test6.TabIndex = 16;
            this.bt_test6.Text = "60%";
            this.bt_test6.UseVisualStyleBackColor = true;
            this.bt_test6.Click += new System.EventHandler(this.bt_test6_Click);
            // 
            // tb_oc6
            // 
            this.tb_oc6.Location = new System.Drawing.Point(118, 152);
            this.tb_oc6.Name = "tb_oc6";
            this.tb_oc6.Size = new System.Drawing.Size(73, 22);
            this.tb_oc6.TabIndex = 17;
            this.tb_oc6.Text = "0";
            this.tb_oc6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_oc6.TextChanged += new System.EventHandler(this.tb_oc10_TextChanged);
            // 
            // tb_op6
            // 
            this.tb_op6.Location = new System.Drawing.Point(206, 152);
            this.tb_op6.Name = "tb_op6";
            this.tb_op6.ReadOnly = true;
            this.tb_op6.Size = new System.Drawing.Size(73, 22);
            this.tb_op6.TabIndex = 18;
            this.tb_op6.Text = "0";
            this.tb_op6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_test5
            // 
            this.bt_test5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_test5.Location = new System.Drawing.Point(20, 178);
            this.bt_test5.Name = "bt_test5";
            this.bt_test5.Size = new System.Drawing.Size(80, 22);
            this.bt_test5.TabIndex = 19;
            this.bt_test5.Text = "50%";
            this.bt_test5.UseVisualStyleBackColor = true;
            this.bt_test5.Click += new System.EventHandler(this.bt_test5_Click);
            // 
            // tb_oc5
            // 
            this.tb_oc5.Location = new System.Drawing.Point(118, 178);
            this.tb_oc5.Name = "tb_oc5";
            this.tb_oc5.Size = new System.Drawing.Size(73, 22);
            this.tb_oc5.TabIndex = 20;
            this.tb_oc5.Text = "0";
            this.tb_oc5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_oc5.TextChanged += new System.EventHandler(this.tb_oc10_TextChanged);
            // 
            // tb_op5
            // 
            this.tb_op5.Location = new System.Drawing.Point(206, 178);
            this.tb_op5.Name = "tb_op5";
            this.tb_op5.ReadOnly = true;
            this.tb_op5.Size = new System.Drawing.Size(73, 22);
            this.tb_op5.TabIndex = 21;
            this.tb_op5.Text = "0";
            this.tb_op5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_test4
            // 
            this.bt_test4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_test4.Location = new System.Drawing.Point(20, 204);
            this.bt_test4.Name = "bt_test4";
            this.bt_test4.Size = new System.Drawing.Size(80, 22);
            this.bt_test4.TabIndex = 22;
            this.bt_test4.Text = "40%";
            this.bt_test4.UseVisualStyleBackColor = true;
            this.bt_test4.Click += new System.EventHandler(this.bt_test4_Click);
            // 
            // tb_oc4
            // 
            this.tb_oc4.Location = new System.Drawing.Point(118, 204);
            this.tb_oc4.Name = "tb_oc4";
            this.tb_oc4.Size = new System.Drawing.Size(73, 22);
            this.tb_oc4.TabIndex = 23;
            this.tb_oc4.Text = "0";
            this.tb_oc4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_oc4.TextChanged += new System.EventHandler(this.tb_oc10_TextChanged);
            // 
            // tb_op4
            // 
            this.tb_op4.Location = new System.Drawing.Point(206, 204);
            this.tb_op4.Name = "tb_op4";
            this.tb_op4.ReadOnly = true;
            this.tb_op4.Size = new System.Drawing.Size(73, 22);
            this.tb_op4.TabIndex = 24;
            this.tb_op4.Text = "0";
            this.tb_op4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_test3
            // 
            this.bt_test3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_test3.Location = new System.Drawing.Point(20, 230);
            this.bt_test3.Name = "bt_test3";
            this.bt_test3.Size = new System.Drawing.Size(80, 22);
            this.bt_test3.TabIndex = 25;
            this.bt_test3.Text = "30%";
            this.bt_test3.UseVisualStyleBackColor = true;
            this.bt_test3.Click += new System.EventHandler(this.bt_test3_Click);
            // 
            // tb_oc3
            // 
            this.tb_oc3.Location = new System.Drawing.Point(118, 230);
            this.tb_oc3.Name = "tb_oc3";
            this.tb_oc3.Size = new System.Drawing.Size(73, 22);
            this.tb_oc3.TabIndex = 26;
            this.tb_oc3.Text = "0";
            this.tb_oc3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_oc3.TextChanged += new System.EventHandler(this.tb_oc10_TextChanged);
            // 
            // tb_op3
            // 
            this.tb_op3.Location = new System.Drawing.Point(206, 230);
            this.tb_op3.Name = "tb_op3";
            this.tb_op3.ReadOnly = true;
            this.tb_op3.Size = new System.Drawing.Size(73, 22);
            this.tb_op3.TabIndex = 27;
            this.tb_op3.Text = "0";
            this.tb_op3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_test2
            // 
            this.bt_test2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_test2.Location = new System.Drawing.Point(20, 256);
            this.bt_test2.Name = "bt_test2";
            this.bt_test2.Size = new System.Drawing.Size(80, 22);
            this.bt_test2.TabIndex = 28;
            this.bt_test2.Text = "20%";
            this.bt_test2.UseVisualStyleBackColor = true;
            this.bt_test2.Click += new System.EventHandler(this.bt_test2_Click);
            // 
            // tb_oc2
            // 
            this.tb_oc2.Location = new System.Drawing.Point(118, 256);
            this.tb_oc2.Name = "tb_oc2";
            this.tb_oc2.Size = new System.Drawing.Size(73, 22);
            this.tb_oc2.TabIndex = 29;
            this.tb_oc2.Text = "0";
            this.tb_oc2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_oc2.TextChanged += new System.EventHandler(this.tb_oc10_TextChanged);
            // 
            // tb_op2
            // 
            this.tb_op2.Location = new System.Drawing.Point(206, 256);
            this.tb_op2.Name = "tb_op2";
            this.tb_op2.ReadOnly = true;
            this.tb_op2.Size = new System.Drawing.Size(73, 22);
            this.tb_op2.TabIndex = 30;
            this.tb_op2.Text = "0";
            this.tb_op2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_test1
            // 
            this.bt_test1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_test1.Location = new System.Drawing.Point(20, 282);
            this.bt_test1.Name = "bt_test1";
            this.bt_test1.Size = new System.Drawing.Size(80, 22);
            this.bt_test1.TabIndex = 31;
            this.bt_test1.Text = "10%";
            this.bt_test1.UseVisualStyleBackColor = true;
            this.bt_test1.Click += new System.EventHandler(this.bt_test1_Click);
            // 
            // tb_oc1
            // 
            this.tb_oc1.Location = new System.Drawing.Point(118, 282);
            this.tb_oc1.Name = "tb_oc1";
            this.tb_oc1.Size = new System.Drawing.Size(73, 22);
            this.tb_oc1.TabIndex = 32;
            this.tb_oc1.Text = "0";
            this.tb_oc1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_oc1.TextChanged += new System.EventHandler(this.tb_oc10_TextChanged);
            // 
            // tb_op1
            // 
            this.tb_op1.Location = new System.Drawing.Point(206, 282);
            this.tb_op1.Name = "tb_op1";
            this.tb_op1.ReadOnly = true;
            this.tb_op1.Size = new System.Drawing.Size(73, 22);
            this.tb_op1.TabIndex = 33;
            this.tb_op1.Text = "0";
            this.tb_op1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_test0
            // 
            this.bt_test0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_test0.Location = new System.Drawing.Point(20, 308);
            this.bt_test0.Name = "bt_test0";
            this.bt_test0.Size = new System.Drawing.Size(80, 22);
            this.bt_test0.TabIndex = 34;
            this.bt_test0.Text = "5%";
            this.bt_test0.UseVisualStyleBackColor = true;
            this.bt_test0.Click += new System.EventHandler(this.bt_test0_Click);
            // 
            // tb_oc0
            // 
            this.tb_oc0.Location = new System.Drawing.Point(118, 308);
            this.tb_oc0.Name = "tb_oc0";
            this.tb_oc0.Size = new System.Drawing.Size(73, 22);
            this.tb_oc0.TabIndex = 35;
            this.tb_oc0.Text = "0";
            this.tb_oc0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_oc0.TextChanged += new System.EventHandler(this.tb_oc10_TextChanged);
            // 
            // tb_op0
            // 
            this.tb_op0.Location = new System.Drawing.Point(206, 308);
            this.tb_op0.Name = "tb_op0";
            this.tb_op0.ReadOnly = true;
            this.tb_op0.Size = new System.Drawing.Size(73, 22);
            this.tb_op0.TabIndex = 36;
            this.tb_op0.Text = "0";
            this.tb_op0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_set_testa
            // 
            this.bt_set_testa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_set_testa.Enabled = false;
            this.bt_set_testa.Location = new System.Drawing.Point(118, 342);
            this.bt_set_testa.Name = "bt_set_testa";
            this.bt_set_testa.Size = new System.Drawing.Size(73, 22);
            this.bt_set_testa.TabIndex = 37;
            this.bt_set_testa.Text = "Set";
            this.bt_set_testa.UseVisualStyleBackColor = true;
            this.bt_set_testa.Click += new System.EventHandler(this.bt_set_testa_Click);
            // 
            // bt_read_testa
            // 
            this.bt_read_testa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_read_testa.Location = new System.Drawing.Point(206, 342);
            this.bt_read_testa.Name = "bt_read_testa";
            this.bt_read_testa.Size = new System.Drawing.Size(73, 22);
            this.bt_read_testa.TabIndex = 38;
            this.bt_read_testa.Text = "Read";
            this.bt_read_testa.UseVisualStyleBackColor = true;
            this.bt_read_testa.Click += new System.EventHandler(this.bt_read_testa_Click);
            // 
            // checkBox_Repeat_Read
            // 
            this.checkBox_Repeat_Read.AutoSize = true;
            this.checkBox_Repeat_Read.Location = new System.Drawing.Point(18, 326);
            this.checkBox_Repeat_Read.Name = "checkBox_Repeat_Read";
            this.checkBox_Repeat_Read.Size = new System.Drawing.Size(90, 18);
            this.checkBox_Repeat_Read.TabIndex = 24;
            this.checkBox_Repeat_Read.Text = "Repeat Read";
            this.checkBox_Repeat_Read.UseVisualStyleBackColor = true;
            this.checkBox_Repeat_Read.CheckedChanged += new System.EventHandler(this.checkBox_Repeat_Read_CheckedChanged);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // drv_gtin
            // 
            this.drv_gtin.Location = new System.Drawing.Point(170, 46);
            this.drv_gtin.Name = "drv_gtin";
            this.drv_gtin.Size = new System.Drawing.Size(120, 22);
            this.drv_gtin.TabIndex = 65;
            this.drv_gtin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.lfadetime);
            this.groupBox16.Controls.Add(this.lb_gtin);
            this.groupBox16.Controls.Add(this.drv_gtin);
            this.groupBox16.Controls.Add(this.fadetime);
            this.groupBox16.Controls.Add(this.lb_dsn);
            this.groupBox16.Controls.Add(this.tb_dsn);
            this.groupBox16.Controls.Add(this.tb_adcdiv);
            this.groupBox16.Controls.Add(this.lb_adcdiv);
            this.groupBox16.Controls.Add(this.bt_eraseData);
            this.groupBox16.Controls.Add(this.tb_ipwm);
            this.groupBox16.Controls.Add(this.lb_ipwm);
            this.groupBox16.Controls.Add(this.label28);
            this.groupBox16.Controls.Add(this.tb_npot);
            this.groupBox16.Controls.Add(this.lb_npot);
            this.groupBox16.Controls.Add(this.label_khour);
            this.groupBox16.Controls.Add(this.lb_drvfw);
            this.groupBox16.Controls.Add(this.tb_life);
            this.groupBox16.Controls.Add(this.fwversion);
            this.groupBox16.Controls.Add(this.lb_life);
            this.groupBox16.Controls.Add(this.tb_testdata);
            this.groupBox16.Controls.Add(this.lb_testdata);
            this.groupBox16.Location = new System.Drawing.Point(389, 3);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(388, 334);
            this.groupBox16.TabIndex = 68;
            this.groupBox16.TabStop = false;
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_current_settings;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox drv_xh;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox dimtype;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox dimCurve;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown maxIo1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown maxRioh1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown rmin;
        private System.Windows.Forms.CheckBox cb_adp;
        private System.Windows.Forms.NumericUpDown maxPo1;
        private System.Windows.Forms.CheckBox autoSet;
        private System.Windows.Forms.Label lb_outCurrent;
        private System.Windows.Forms.TextBox outCurrent;
        private System.Windows.Forms.Label label120;
        private System.Windows.Forms.Label lb_outVolts;
        private System.Windows.Forms.TextBox outVolts;
        private System.Windows.Forms.Label label121;
        private System.Windows.Forms.Label lb_inPower;
        private System.Windows.Forms.TextBox inPower;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Button button_read_p;
        private System.Windows.Forms.Button button_set_p;
        private System.Windows.Forms.Button bt_savecfg;
        private System.Windows.Forms.Button bt_readcfg;
        private System.Windows.Forms.NumericUpDown maxRio1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_power;
        private System.Windows.Forms.Label label107;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button button_connect;
        private System.Windows.Forms.TabPage tp_adjxxx;
        private System.Windows.Forms.GroupBox groupBox_jiaozheng_settings;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox jiao_tr2;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox jiao_rtr2;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Button button_set_jiao_t2;
        private System.Windows.Forms.Button button_read_jiao_t2;
        private System.Windows.Forms.Button bt_jiao10V_read;
        private System.Windows.Forms.TextBox tb_jiao10Vk1;
        private System.Windows.Forms.Button bt_jiao10V1;
        private System.Windows.Forms.TextBox tb_jiao10Vk2;
        private System.Windows.Forms.Button bt_jiao10V2;
        private System.Windows.Forms.TextBox tb_jiao10Vk3;
        private System.Windows.Forms.Button bt_jiao10V3;
        private System.Windows.Forms.TextBox tb_jiao10Vk4;
        private System.Windows.Forms.Button bt_jiao10V4;
        private System.Windows.Forms.TextBox tb_jiao10Vk5;
        private System.Windows.Forms.Button bt_jiao10V5;
        private System.Windows.Forms.TextBox tb_jiao10Vk6;
        private System.Windows.Forms.Button bt_jiao10V6;
        private System.Windows.Forms.TextBox tb_jiao10Vk7;
        private System.Windows.Forms.Button bt_jiao10V7;
        private System.Windows.Forms.TextBox tb_jiao10Vk8;
        private System.Windows.Forms.Button bt_jiao10V8;
        private System.Windows.Forms.TextBox tb_jiao10Vk9;
        private System.Windows.Forms.Button bt_jiao10V9;
        private System.Windows.Forms.TextBox tb_jiao10Vk10;
        private System.Windows.Forms.Button bt_jiao10V10;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox jiao_tr;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.TextBox jiao_rtr;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Button button_set_jiao_t;
        private System.Windows.Forms.Button button_read_jiao_t;
        private System.Windows.Forms.TabPage tp_adjCurrent;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.Button bt_jiaoIr_read;
        private System.Windows.Forms.TextBox tb_jiaoIk1;
        private System.Windows.Forms.Button bt_jiaoIr1;
        private System.Windows.Forms.TextBox tb_jiaoIk2;
        private System.Windows.Forms.Button bt_jiaoIr2;
        private System.Windows.Forms.TextBox tb_jiaoIk3;
        private System.Windows.Forms.Button bt_jiaoIr3;
        private System.Windows.Forms.TextBox tb_jiaoIk4;
        private System.Windows.Forms.Button bt_jiaoIr4;
        private System.Windows.Forms.TextBox tb_jiaoIk5;
        private System.Windows.Forms.Button bt_jiaoIr5;
        private System.Windows.Forms.TextBox tb_jiaoIk6;
        private System.Windows.Forms.Button bt_jiaoIr6;
        private System.Windows.Forms.TextBox tb_jiaoIk7;
        private System.Windows.Forms.Button bt_jiaoIr7;
        private System.Windows.Forms.TextBox tb_jiaoIk8;
        private System.Windows.Forms.Button bt_jiaoIr8;
        private System.Windows.Forms.TextBox tb_jiaoIk9;
        private System.Windows.Forms.Button bt_jiaoIr9;
        private System.Windows.Forms.TextBox tb_jiaoIk10;
        private System.Windows.Forms.Button bt_jiaoIr10;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.NumericUpDown num_adji_ratio;
        private System.Windows.Forms.Button bt_test10;
        private System.Windows.Forms.TextBox tb_oc10;
        private System.Windows.Forms.TextBox tb_op10;
        private System.Windows.Forms.Button bt_test9;
        private System.Windows.Forms.TextBox tb_oc9;
        private System.Windows.Forms.TextBox tb_op9;
        private System.Windows.Forms.Button bt_test8;
        private System.Windows.Forms.TextBox tb_oc8;
        private System.Windows.Forms.TextBox tb_op8;
        private System.Windows.Forms.Button bt_test7;
        private System.Windows.Forms.TextBox tb_oc7;
        private System.Windows.Forms.TextBox tb_op7;
        private System.Windows.Forms.Button bt_test6;
        private System.Windows.Forms.TextBox tb_oc6;
        private System.Windows.Forms.TextBox tb_op6;
        private System.Windows.Forms.Button bt_test5;
        private System.Windows.Forms.TextBox tb_oc5;
        private System.Windows.Forms.TextBox tb_op5;
        private System.Windows.Forms.Button bt_test4;
        private System.Windows.Forms.TextBox tb_oc4;
        private System.Windows.Forms.TextBox tb_op4;
        private System.Windows.Forms.Button bt_test3;
        private System.Windows.Forms.TextBox tb_oc3;
        private System.Windows.Forms.TextBox tb_op3;
        private System.Windows.Forms.Button bt_test2;
        private System.Windows.Forms.TextBox tb_oc2;
        private System.Windows.Forms.TextBox tb_op2;
        private System.Windows.Forms.Button bt_test1;
        private System.Windows.Forms.TextBox tb_oc1;
        private System.Windows.Forms.TextBox tb_op1;
        private System.Windows.Forms.Button bt_test0;
        private System.Windows.Forms.TextBox tb_oc0;
        private System.Windows.Forms.TextBox tb_op0;
        private System.Windows.Forms.Button bt_set_testa;
        private System.Windows.Forms.Button bt_read_testa;
        private System.Windows.Forms.CheckBox checkBox_Repeat_Read;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.TextBox drv_gtin;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.Label lfadetime;
        private System.Windows.Forms.Label lb_gtin;
        private System.Windows.Forms.NumericUpDown fadetime;
        private System.Windows.Forms.Label lb_dsn;
        private System.Windows.Forms.TextBox tb_dsn;
        private System.Windows.Forms.TextBox tb_adcdiv;
        private System.Windows.Forms.Label lb_adcdiv;
        private System.Windows.Forms.Button bt_eraseData;
        private System.Windows.Forms.TextBox tb_ipwm;
        private System.Windows.Forms.Label lb_ipwm;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox tb_npot;
        private System.Windows.Forms.Label lb_npot;
        private System.Windows.Forms.Label label_khour;
        private System.Windows.Forms.Label lb_drvfw;
        private System.Windows.Forms.TextBox tb_life;
        private System.Windows.Forms.TextBox fwversion;
        private System.Windows.Forms.Label lb_life;
        private System.Windows.Forms.TextBox tb_testdata;
        private System.Windows.Forms.Label lb_testdata;
        private System.Windows.Forms.Button bt_newReaderFW;
        private System.Windows.Forms.Button bt_newDriverFW;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.Label label129;
        private System.Windows.Forms.Label label_mode;
        private System.Windows.Forms.Button bt_user;
        private System.Windows.Forms.Button bt_moso;
        private System.Windows.Forms.TabPage tp_system;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Label label_reader;
        private System.Windows.Forms.Label label_driver;
        private System.Windows.Forms.TabPage tp_adjVolt;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button bt_adjVinRead;
        private System.Windows.Forms.Button bt_adjVinSet;
        private System.Windows.Forms.TextBox kvin1;
        private System.Windows.Forms.Button bt_adjVin1;
        private System.Windows.Forms.TextBox kvin2;
        private System.Windows.Forms.Button bt_adjVin2;
        private System.Windows.Forms.TextBox kvin3;
        private System.Windows.Forms.Button bt_adjVin3;
        private System.Windows.Forms.TextBox kvin4;
        private System.Windows.Forms.Button bt_adjVin4;
        private System.Windows.Forms.TextBox kvin5;
        private System.Windows.Forms.Button bt_adjVin5;
        private System.Windows.Forms.TextBox kvin6;
        private System.Windows.Forms.Button bt_adjVin6;
        private System.Windows.Forms.TextBox kvin7;
        private System.Windows.Forms.Button bt_adjVin7;
        private System.Windows.Forms.TextBox kvin8;
        private System.Windows.Forms.Button bt_adjVin8;
        private System.Windows.Forms.TextBox kvin9;
        private System.Windows.Forms.Button bt_adjVin9;
        private System.Windows.Forms.TextBox kvin10;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button bt_adjVin10;
        private System.Windows.Forms.Label label137;
        private System.Windows.Forms.Button bt_jiaou_read;
        private System.Windows.Forms.Button bt_jiaou_set;
        private System.Windows.Forms.TextBox tb_jiaoUk1;
        private System.Windows.Forms.Button bt_jiaoU1;
        private System.Windows.Forms.TextBox tb_jiaoUk2;
        private System.Windows.Forms.Button bt_jiaoU2;
        private System.Windows.Forms.TextBox tb_jiaoUk3;
        private System.Windows.Forms.Button bt_jiaoU3;
        private System.Windows.Forms.TextBox tb_jiaoUk4;
        private System.Windows.Forms.Button bt_jiaoU4;
        private System.Windows.Forms.TextBox tb_jiaoUk5;
        private System.Windows.Forms.Button bt_jiaoU5;
        private System.Windows.Forms.TextBox tb_jiaoUk6;
        private System.Windows.Forms.Button bt_jiaoU6;
        private System.Windows.Forms.TextBox tb_jiaoUk7;
        private System.Windows.Forms.Button bt_jiaoU7;
        private System.Windows.Forms.TextBox tb_jiaoUk8;
        private System.Windows.Forms.Button bt_jiaoU8;
        private System.Windows.Forms.TextBox tb_jiaoUk9;
        private System.Windows.Forms.Button bt_jiaoU9;
        private System.Windows.Forms.TextBox tb_jiaoUk10;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button bt_jiaoU10;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TabPage tp_otp;
        private System.Windows.Forms.GroupBox gbotpSet;
        private System.Windows.Forms.Label label110;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_otpd;
        private System.Windows.Forms.GroupBox gbotpInfo;
        private System.Windows.Forms.Label label138;
        private System.Windows.Forms.TextBox otp_outRatio;
        private System.Windows.Forms.Label label_otp_outRatio;
        private System.Windows.Forms.Label label140;
        private System.Windows.Forms.TextBox otp_T2;
        private System.Windows.Forms.Label label_otp_T2;
        private System.Windows.Forms.CheckBox botpd;
        private System.Windows.Forms.Label label142;
        private System.Windows.Forms.TextBox otp_T1;
        private System.Windows.Forms.Label label_otp_T1;
        private System.Windows.Forms.Button bt_otpRead;
        private System.Windows.Forms.Button bt_otpSet;
        private System.Windows.Forms.ComboBox cb_tlmaxd;
        private System.Windows.Forms.TextBox num_dotp;
        private System.Windows.Forms.Label label100;
        private System.Windows.Forms.Label label98;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.TextBox use_hour;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.TextBox drv_tc;
        private System.Windows.Forms.TextBox h_dthmax;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Label label97;
        private System.Windows.Forms.Label label99;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.TextBox drv_tcmax;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.TextBox drv_thmax;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.Button rdDrvOtpInfo;
        private System.Windows.Forms.Label label111;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_otpl;
        private System.Windows.Forms.GroupBox gbntcInfo;
        private System.Windows.Forms.ComboBox cb_tlmaxl;
        private System.Windows.Forms.TextBox num_lotp;
        private System.Windows.Forms.Label label101;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.Label label103;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.TextBox lamps_tcmax;
        private System.Windows.Forms.Label label95;
        private System.Windows.Forms.Label label96;
        private System.Windows.Forms.TextBox lamps_tc;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.TextBox h_lthmax;
        private System.Windows.Forms.TextBox lamps_thmax;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.Label label102;
        private System.Windows.Forms.Button rdLampsOtpInfo;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.GroupBox gbntcSet;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox ntc_B;
        private System.Windows.Forms.Label lb_ntc_B;
        private System.Windows.Forms.TextBox ntc_Rt;
        private System.Windows.Forms.Label lb_ntc_Rt;
        private System.Windows.Forms.Label label136;
        private System.Windows.Forms.TextBox ntc_outRatio;
        private System.Windows.Forms.Label label_ntc_outRatio;
        private System.Windows.Forms.Label label134;
        private System.Windows.Forms.TextBox ntc_R2;
        private System.Windows.Forms.Label label_ntc_R2;
        private System.Windows.Forms.CheckBox botpl;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.TextBox ntc_R1;
        private System.Windows.Forms.Label label_ntc_R1;
        private System.Windows.Forms.Button bt_ntcRead;
        private System.Windows.Forms.Button bt_ntcSet;
        private System.Windows.Forms.TabPage tp_lac;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_lac;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label114;
        private System.Windows.Forms.TextBox use_hour_lac;
        private System.Windows.Forms.Label label115;
        private System.Windows.Forms.NumericUpDown bcr14;
        private System.Windows.Forms.NumericUpDown bcr13;
        private System.Windows.Forms.NumericUpDown bcr12;
        private System.Windows.Forms.NumericUpDown bcr11;
        private System.Windows.Forms.NumericUpDown bcr10;
        private System.Windows.Forms.NumericUpDown bcr9;
        private System.Windows.Forms.NumericUpDown bcr8;
        private System.Windows.Forms.NumericUpDown bcr7;
        private System.Windows.Forms.NumericUpDown bcr6;
        private System.Windows.Forms.NumericUpDown bcr5;
        private System.Windows.Forms.NumericUpDown bcr4;
        private System.Windows.Forms.NumericUpDown bcr3;
        private System.Windows.Forms.NumericUpDown bcr2;
        private System.Windows.Forms.NumericUpDown bcr1;
        private System.Windows.Forms.NumericUpDown bct14;
        private System.Windows.Forms.NumericUpDown bct13;
        private System.Windows.Forms.NumericUpDown bct12;
        private System.Windows.Forms.NumericUpDown bct11;
        private System.Windows.Forms.NumericUpDown bct10;
        private System.Windows.Forms.NumericUpDown bct9;
        private System.Windows.Forms.NumericUpDown bct8;
        private System.Windows.Forms.NumericUpDown bct7;
        private System.Windows.Forms.NumericUpDown bct6;
        private System.Windows.Forms.NumericUpDown bct5;
        private System.Windows.Forms.NumericUpDown bct4;
        private System.Windows.Forms.NumericUpDown bct3;
        private System.Windows.Forms.NumericUpDown bct2;
        private System.Windows.Forms.NumericUpDown bct1;
        private System.Windows.Forms.Button rdLac;
        private System.Windows.Forms.Button default_lac;
        private System.Windows.Forms.CheckBox blac;
        private System.Windows.Forms.Button wrLac;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TabPage tp_timing;
        private System.Windows.Forms.Label label109;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_timing;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label122;
        private System.Windows.Forms.DateTimePicker midnight;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.ComboBox TimType;
        private System.Windows.Forms.DateTimePicker dateTimePicker7;
        private System.Windows.Forms.DateTimePicker dateTimePicker6;
        private System.Windows.Forms.DateTimePicker dateTimePicker5;
        private System.Windows.Forms.DateTimePicker dateTimePicker4;
        private System.Windows.Forms.DateTimePicker dateTimePicker3;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label125;
        private System.Windows.Forms.Label label123;
        private System.Windows.Forms.TextBox ptma;
        private System.Windows.Forms.Label label124;
        private System.Windows.Forms.Label label116;
        private System.Windows.Forms.TextBox poth;
        private System.Windows.Forms.NumericUpDown refDays;
        private System.Windows.Forms.Label label105;
        private System.Windows.Forms.Label label117;
        private System.Windows.Forms.Button rdTimingDim;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Button wrTimingDim;
        private System.Windows.Forms.NumericUpDown t7_ratio;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.NumericUpDown t6_ratio;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.NumericUpDown t5_ratio;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.NumericUpDown t4_ratio;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.NumericUpDown t3_ratio;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.NumericUpDown t2_ratio;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.NumericUpDown t1_ratio;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TabPage tp_dimming;
        private System.Windows.Forms.Label label106;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_dim;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label113;
        private System.Windows.Forms.Label label112;
        private System.Windows.Forms.TextBox dimVolts;
        private System.Windows.Forms.ComboBox dimming_dir;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.ComboBox signal_volts;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Button rdSignalDim;
        private System.Windows.Forms.Button wrSignalDim;
        private System.Windows.Forms.TabPage tp_NB;
        private System.Windows.Forms.Label label108;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_NB;
        private System.Windows.Forms.GroupBox groupBox_read_param;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox dimNBVal;
        private System.Windows.Forms.TextBox use_th;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox use_cph;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox lampsTempature;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.VScrollBar vsb_nb;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox drvTempature;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox jzinfoB;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button button_read_all;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox Pout;
        private System.Windows.Forms.TabPage tp_dali;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_dali;
        private System.Windows.Forms.Button bt_off;
        private System.Windows.Forms.TextBox dimDaliVal;
        private System.Windows.Forms.Button bt_max;
        private System.Windows.Forms.Button bt_centre;
        private System.Windows.Forms.Button bt_min;
        private System.Windows.Forms.VScrollBar vsb_dali;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tp_ntc;
        private System.Windows.Forms.TabPage tp_adjPower;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox Pfo1;
        private System.Windows.Forms.TextBox Pfo2;
        private System.Windows.Forms.TextBox Pfo3;
        private System.Windows.Forms.TextBox kpf1;
        private System.Windows.Forms.TextBox Pfo4;
        private System.Windows.Forms.TextBox kpf2;
        private System.Windows.Forms.TextBox Pfo5;
        private System.Windows.Forms.TextBox kpf3;
        private System.Windows.Forms.TextBox Pfo6;
        private System.Windows.Forms.TextBox kpf4;
        private System.Windows.Forms.TextBox Pfo7;
        private System.Windows.Forms.TextBox kpf5;
        private System.Windows.Forms.TextBox Pfo8;
        private System.Windows.Forms.TextBox kpf6;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox kpf7;
        private System.Windows.Forms.TextBox Pfo9;
        private System.Windows.Forms.TextBox Pfo10;
        private System.Windows.Forms.TextBox kpf8;
        private System.Windows.Forms.TextBox kpf9;
        private System.Windows.Forms.TextBox kpf10;
        private System.Windows.Forms.TextBox textBox43;
        private System.Windows.Forms.TextBox textBox44;
        private System.Windows.Forms.TextBox textBox45;
        private System.Windows.Forms.TextBox textBox46;
        private System.Windows.Forms.TextBox textBox47;
        private System.Windows.Forms.TextBox textBox48;
        private System.Windows.Forms.TextBox textBox49;
        private System.Windows.Forms.TextBox textBox50;
        private System.Windows.Forms.TextBox textBox51;
        private System.Windows.Forms.TextBox textBox52;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Button bt_pfor1;
        private System.Windows.Forms.Button bt_pfor2;
        private System.Windows.Forms.TextBox Pf1;
        private System.Windows.Forms.TextBox Pf2;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
