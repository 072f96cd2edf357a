using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Config
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required method for Designer support -  Here the whole code of the Windows Form Designer  
        /// the content of the method cannot be changed with the code editor.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();

            this.gbntcInfo.Controls.Add(this.label93);
            this.gbntcInfo.Controls.Add(this.h_lthmax);
            this.gbntcInfo.Controls.Add(this.lamps_thmax);
            this.gbntcInfo.Controls.Add(this.label94);
            this.gbntcInfo.Controls.Add(this.label102);
            this.gbntcInfo.Controls.Add(this.rdLampsOtpInfo);
            this.gbntcInfo.Controls.Add(this.label91);
            this.gbntcInfo.Location = new System.Drawing.Point(7, 176);
            this.gbntcInfo.Name = "gbntcInfo";
            this.gbntcInfo.Size = new System.Drawing.Size(394, 221);
            this.gbntcInfo.TabIndex = 26;
            this.gbntcInfo.TabStop = false;
            this.gbntcInfo.Text = "Lamps Info";
            // 
            // cb_tlmaxl
            // 
            this.cb_tlmaxl.FormattingEnabled = true;
            this.cb_tlmaxl.Items.AddRange(new object[] {
            "Dimming",
            "AstroDim",
            "NB Dimming"});
            this.cb_tlmaxl.Location = new System.Drawing.Point(150, 78);
            this.cb_tlmaxl.Name = "cb_tlmaxl";
            this.cb_tlmaxl.Size = new System.Drawing.Size(60, 22);
            this.cb_tlmaxl.TabIndex = 53;
            // 
            // num_lotp
            // 
            this.num_lotp.Cursor = System.Windows.Forms.Cursors.Default;
            this.num_lotp.Location = new System.Drawing.Point(150, 168);
            this.num_lotp.Name = "num_lotp";
            this.num_lotp.ReadOnly = true;
            this.num_lotp.Size = new System.Drawing.Size(60, 22);
            this.num_lotp.TabIndex = 52;
            this.num_lotp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label101
            // 
            this.label101.Cursor = System.Windows.Forms.Cursors.Default;
            this.label101.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label101.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label101.Location = new System.Drawing.Point(221, 140);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(33, 18);
            this.label101.TabIndex = 50;
            this.label101.Text = "Hour";
            // 
            // label92
            // 
            this.label92.Cursor = System.Windows.Forms.Cursors.Default;
            this.label92.Location = new System.Drawing.Point(10, 80);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(130, 18);
            this.label92.TabIndex = 34;
            this.label92.Text = "Last Max Temp";
            this.label92.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label103
            // 
            this.label103.Cursor = System.Windows.Forms.Cursors.Default;
            this.label103.Location = new System.Drawing.Point(10, 170);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(130, 18);
            this.label103.TabIndex = 51;
            this.label103.Text = "OTP Count";
            this.label103.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label88
            // 
            this.label88.Cursor = System.Windows.Forms.Cursors.Default;
            this.label88.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label88.Location = new System.Drawing.Point(223, 80);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(30, 18);
            this.label88.TabIndex = 39;
            this.label88.Text = "℃";
            // 
            // label89
            // 
            this.label89.Cursor = System.Windows.Forms.Cursors.Default;
            this.label89.Location = new System.Drawing.Point(10, 50);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(130, 18);
            this.label89.TabIndex = 37;
            this.label89.Text = "Current Max Temp";
            this.label89.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lamps_tcmax
            // 
            this.lamps_tcmax.Cursor = System.Windows.Forms.Cursors.Default;
            this.lamps_tcmax.Location = new System.Drawing.Point(150, 48);
            this.lamps_tcmax.Name = "lamps_tcmax";
            this.lamps_tcmax.ReadOnly = true;
            this.lamps_tcmax.Size = new System.Drawing.Size(60, 22);
            this.lamps_tcmax.TabIndex = 38;
            this.lamps_tcmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label95
            // 
            this.label95.Cursor = System.Windows.Forms.Cursors.Default;
            this.label95.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label95.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label95.Location = new System.Drawing.Point(221, 110);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(30, 18);
            this.label95.TabIndex = 27;
            this.label95.Text = "℃";
            // 
            // label96
            // 
            this.label96.Cursor = System.Windows.Forms.Cursors.Default;
            this.label96.Location = new System.Drawing.Point(10, 20);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(130, 18);
            this.label96.TabIndex = 23;
            this.label96.Text = "Current Temp";
            this.label96.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lamps_tc
            // 
            this.lamps_tc.Cursor = System.Windows.Forms.Cursors.Default;
            this.lamps_tc.Location = new System.Drawing.Point(150, 18);
            this.lamps_tc.Name = "lamps_tc";
            this.lamps_tc.ReadOnly = true;
            this.lamps_tc.Size = new System.Drawing.Size(60, 22);
            this.lamps_tc.TabIndex = 26;
            this.lamps_tc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label93
            // 
            this.label93.Cursor = System.Windows.Forms.Cursors.Default;
            this.label93.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label93.Location = new System.Drawing.Point(223, 20);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(30, 18);
            this.label93.TabIndex = 33;
            this.label93.Text = "℃";
            this.label93.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // h_lthmax
            // 
            this.h_lthmax.Cursor = System.Windows.Forms.Cursors.Default;
            this.h_lthmax.Location = new System.Drawing.Point(150, 138);
            this.h_lthmax.Name = "h_lthmax";
            this.h_lthmax.ReadOnly = true;
            this.h_lthmax.Size = new System.Drawing.Size(60, 22);
            this.h_lthmax.TabIndex = 49;
            this.h_lthmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lamps_thmax
            // 
            this.lamps_thmax.Cursor = System.Windows.Forms.Cursors.Default;
            this.lamps_thmax.Location = new System.Drawing.Point(150, 108);
            this.lamps_thmax.Name = "lamps_thmax";
            this.lamps_thmax.ReadOnly = true;
            this.lamps_thmax.Size = new System.Drawing.Size(60, 22);
            this.lamps_thmax.TabIndex = 32;
            this.lamps_thmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label94
            // 
            this.label94.Cursor = System.Windows.Forms.Cursors.Default;
            this.label94.Location = new System.Drawing.Point(10, 110);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(130, 18);
            this.label94.TabIndex = 31;
            this.label94.Text = "History Max Temp";
            this.label94.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label102
            // 
            this.label102.Cursor = System.Windows.Forms.Cursors.Default;
            this.label102.Location = new System.Drawing.Point(10, 140);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(130, 18);
            this.label102.TabIndex = 48;
            this.label102.Text = "Occurred Time";
            this.label102.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rdLampsOtpInfo
            // 
            this.rdLampsOtpInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rdLampsOtpInfo.Location = new System.Drawing.Point(275, 18);
            this.rdLampsOtpInfo.Name = "rdLampsOtpInfo";
            this.rdLampsOtpInfo.Size = new System.Drawing.Size(80, 22);
            this.rdLampsOtpInfo.TabIndex = 7;
            this.rdLampsOtpInfo.Text = "Read";
            this.rdLampsOtpInfo.UseVisualStyleBackColor = true;
            this.rdLampsOtpInfo.Click += new System.EventHandler(this.rdLampsOtpInfo_Click);
            // 
            // label91
            // 
            this.label91.Cursor = System.Windows.Forms.Cursors.Default;
            this.label91.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label91.Location = new System.Drawing.Point(223, 50);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(30, 18);
            this.label91.TabIndex = 36;
            this.label91.Text = "℃";
            this.label91.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbntcSet
            // 
            this.gbntcSet.Controls.Add(this.label2);
            this.gbntcSet.Controls.Add(this.ntc_B);
            this.gbntcSet.Controls.Add(this.lb_ntc_B);
            this.gbntcSet.Controls.Add(this.ntc_Rt);
            this.gbntcSet.Controls.Add(this.lb_ntc_Rt);
            this.gbntcSet.Controls.Add(this.label136);
            this.gbntcSet.Controls.Add(this.ntc_outRatio);
            this.gbntcSet.Controls.Add(this.label_ntc_outRatio);
            this.gbntcSet.Controls.Add(this.label134);
            this.gbntcSet.Controls.Add(this.ntc_R2);
            this.gbntcSet.Controls.Add(this.label_ntc_R2);
            this.gbntcSet.Controls.Add(this.botpl);
            this.gbntcSet.Controls.Add(this.label74);
            this.gbntcSet.Controls.Add(this.ntc_R1);
            this.gbntcSet.Controls.Add(this.label_ntc_R1);
            this.gbntcSet.Controls.Add(this.bt_ntcRead);
            this.gbntcSet.Controls.Add(this.bt_ntcSet);
            this.gbntcSet.Location = new System.Drawing.Point(7, 6);
            this.gbntcSet.Name = "gbntcSet";
            this.gbntcSet.Size = new System.Drawing.Size(394, 164);
            this.gbntcSet.TabIndex = 24;
            this.gbntcSet.TabStop = false;
            this.gbntcSet.Text = "Set Lamps OTP";
            // 
            // label2
            // 
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.label2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Location = new System.Drawing.Point(221, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 18);
            this.label2.TabIndex = 43;
            this.label2.Text = "KΩ";
            // 
            // ntc_B
            // 
            this.ntc_B.Location = new System.Drawing.Point(150, 44);
            this.ntc_B.Name = "ntc_B";
            this.ntc_B.Size = new System.Drawing.Size(60, 22);
            this.ntc_B.TabIndex = 42;
            this.ntc_B.Text = "4050";
            this.ntc_B.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lb_ntc_B
            // 
            this.lb_ntc_B.Cursor = System.Windows.Forms.Cursors.Default;
            this.lb_ntc_B.Location = new System.Drawing.Point(10, 46);
            this.lb_ntc_B.Name = "lb_ntc_B";
            this.lb_ntc_B.Size = new System.Drawing.Size(130, 18);
            this.lb_ntc_B.TabIndex = 41;
            this.lb_ntc_B.Text = "Sensor constant (BETA)";
            this.lb_ntc_B.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ntc_Rt
            // 
            this.ntc_Rt.Location = new System.Drawing.Point(150, 16);
            this.ntc_Rt.Name = "ntc_Rt";
            this.ntc_Rt.Size = new System.Drawing.Size(60, 22);
            this.ntc_Rt.TabIndex = 40;
            this.ntc_Rt.Text = "100";
            this.ntc_Rt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lb_ntc_Rt
            // 
            this.lb_ntc_Rt.Cursor = System.Windows.Forms.Cursors.Default;
            this.lb_ntc_Rt.Location = new System.Drawing.Point(10, 18);
            this.lb_ntc_Rt.Name = "lb_ntc_Rt";
            this.lb_ntc_Rt.Size = new System.Drawing.Size(130, 18);
            this.lb_ntc_Rt.TabIndex = 39;
            this.lb_ntc_Rt.Text = "Resistance at 25°C";
            this.lb_ntc_Rt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label136
            // 
            this.label136.Cursor = System.Windows.Forms.Cursors.Default;
            this.label136.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label136.Location = new System.Drawing.Point(221, 130);
            this.label136.Name = "label136";
            this.label136.Size = new System.Drawing.Size(30, 18);
            this.label136.TabIndex = 38;
            this.label136.Text = "%";
            this.label136.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ntc_outRatio
            // 
            this.ntc_outRatio.HideSelection = false;
            this.ntc_outRatio.Location = new System.Drawing.Point(150, 128);
            this.ntc_outRatio.Name = "ntc_outRatio";
            this.ntc_outRatio.Size = new System.Drawing.Size(60, 22);
            this.ntc_outRatio.TabIndex = 37;
            this.ntc_outRatio.Text = "60";
            this.ntc_outRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ntc_outRatio.TextChanged += new System.EventHandler(this.ntc_outRatio_TextChanged);
            // 
            // label_ntc_outRatio
            // 
            this.label_ntc_outRatio.Cursor = System.Windows.Forms.Cursors.Default;
            this.label_ntc_outRatio.Location = new System.Drawing.Point(10, 130);
            this.label_ntc_outRatio.Name = "label_ntc_outRatio";
            this.label_ntc_outRatio.Size = new System.Drawing.Size(130, 18);
            this.label_ntc_outRatio.TabIndex = 36;
            this.label_ntc_outRatio.Text = "OTP Out Ratio";
            this.label_ntc_outRatio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label134
            // 
            this.label134.Cursor = System.Windows.Forms.Cursors.Default;
            this.label134.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label134.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label134.Location = new System.Drawing.Point(221, 102);
            this.label134.Name = "label134";
            this.label134.Size = new System.Drawing.Size(30, 18);
            this.label134.TabIndex = 35;
            this.label134.Text = "℃";
            // 
            // ntc_R2
            // 
            this.ntc_R2.Location = new System.Drawing.Point(150, 100);
            this.ntc_R2.Name = "ntc_R2";
            this.ntc_R2.Size = new System.Drawing.Size(60, 22);
            this.ntc_R2.TabIndex = 34;
            this.ntc_R2.Text = "85";
            this.ntc_R2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ntc_R2.TextChanged += new System.EventHandler(this.ntc_R2_TextChanged);
            this.ntc_R2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ntc_R2_KeyUp);
            // 
            // label_ntc_R2
            // 
            this.label_ntc_R2.Cursor = System.Windows.Forms.Cursors.Default;
            this.label_ntc_R2.Location = new System.Drawing.Point(10, 102);
            this.label_ntc_R2.Name = "label_ntc_R2";
            this.label_ntc_R2.Size = new System.Drawing.Size(130, 18);
            this.label_ntc_R2.TabIndex = 33;
            this.label_ntc_R2.Text = "End Derating";
            this.label_ntc_R2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // botpl
            // 
            this.botpl.Location = new System.Drawing.Point(277, 18);
            this.botpl.Name = "botpl";
            this.botpl.Size = new System.Drawing.Size(84, 18);
            this.botpl.TabIndex = 32;
            this.botpl.Text = "Lamps OTP";
            this.botpl.UseVisualStyleBackColor = true;
            // 
            // label74
            // 
            this.label74.Cursor = System.Windows.Forms.Cursors.Default;
            this.label74.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label74.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label74.Location = new System.Drawing.Point(221, 74);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(30, 18);
            this.label74.TabIndex = 30;
            this.label74.Text = "℃";
            // 
            // ntc_R1
            // 
            this.ntc_R1.Location = new System.Drawing.Point(150, 72);
            this.ntc_R1.Name = "ntc_R1";
            this.ntc_R1.Size = new System.Drawing.Size(60, 22);
            this.ntc_R1.TabIndex = 29;
            this.ntc_R1.Text = "65";
            this.ntc_R1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ntc_R1.TextChanged += new System.EventHandler(this.ntc_R1_TextChanged);
            this.ntc_R1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ntc_R1_KeyUp);
            // 
            // label_ntc_R1
            // 
            this.label_ntc_R1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label_ntc_R1.Location = new System.Drawing.Point(10, 74);
            this.label_ntc_R1.Name = "label_ntc_R1";
            this.label_ntc_R1.Size = new System.Drawing.Size(130, 18);
            this.label_ntc_R1.TabIndex = 28;
            this.label_ntc_R1.Text = "Start Derating";
            this.label_ntc_R1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bt_ntcRead
            // 
            this.bt_ntcRead.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_ntcRead.Location = new System.Drawing.Point(275, 128);
            this.bt_ntcRead.Name = "bt_ntcRead";
            this.bt_ntcRead.Size = new System.Drawing.Size(80, 22);
            this.bt_ntcRead.TabIndex = 7;
            this.bt_ntcRead.Text = "Read";
            this.bt_ntcRead.UseVisualStyleBackColor = true;
            this.bt_ntcRead.Click += new System.EventHandler(this.bt_ntcRead_Click);
            // 
            // bt_ntcSet
            // 
            this.bt_ntcSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_ntcSet.Location = new System.Drawing.Point(275, 72);
            this.bt_ntcSet.Name = "bt_ntcSet";
            this.bt_ntcSet.Size = new System.Drawing.Size(80, 22);
            this.bt_ntcSet.TabIndex = 0;
            this.bt_ntcSet.Text = "Set";
            this.bt_ntcSet.UseVisualStyleBackColor = true;
            this.bt_ntcSet.Click += new System.EventHandler(this.bt_ntcSet_Click);
            // 
            // tp_lac
            // 
            this.tp_lac.BackColor = System.Drawing.Color.Gainsboro;
            this.tp_lac.Controls.Add(this.chart_lac);
            this.tp_lac.Controls.Add(this.groupBox8);
            this.tp_lac.Location = new System.Drawing.Point(4, 23);
            this.tp_lac.Name = "tp_lac";
            this.tp_lac.Size = new System.Drawing.Size(807, 400);
            this.tp_lac.TabIndex = 8;
            this.tp_lac.Text = "Constant Lumen";
            // 
            // chart_lac
            // 
            this.chart_lac.BackColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisX.Maximum = 100D;
            chartArea1.AxisX.Minimum = 0D;
            chartArea1.AxisX.Title = "Time(khour)";
            chartArea1.AxisX.TitleAlignment = System.Drawing.StringAlignment.Far;
            chartArea1.AxisY.Maximum = 100D;
            chartArea1.AxisY.Minimum = 0D;
            chartArea1.AxisY.Title = "Current(%)";
            chartArea1.AxisY.TitleAlignment = System.Drawing.StringAlignment.Far;
            chartArea1.Name = "ChartArea1";
            this.chart_lac.ChartAreas.Add(chartArea1);
            this.chart_lac.Cursor = System.Windows.Forms.Cursors.Cross;
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chart_lac.Legends.Add(legend1);
            this.chart_lac.Location = new System.Drawing.Point(7, 136);
            this.chart_lac.Name = "chart_lac";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series1.IsValueShownAsLabel = true;
            series1.Label = "#VAL%";
            series1.Legend = "Legend1";
            series1.Name = "slac";
            series1.YValuesPerPoint = 6;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series2.Color = System.Drawing.Color.Lime;
            series2.IsValueShownAsLabel = true;
            series2.Label = "#VALXkh";
            series2.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            series2.Legend = "Legend1";
            series2.Name = "sCurXY";
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Color = System.Drawing.Color.Fuchsia;
            series3.Legend = "Legend1";
            series3.Name = "sMax";
            this.chart_lac.Series.Add(series1);
            this.chart_lac.Series.Add(series2);
            this.chart_lac.Series.Add(series3);
            this.chart_lac.Size = new System.Drawing.Size(775, 256);
            this.chart_lac.TabIndex = 2;
            this.chart_lac.Text = "chart1";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label114);
            this.groupBox8.Controls.Add(this.use_hour_lac);
            this.groupBox8.Controls.Add(this.label115);
            this.groupBox8.Controls.Add(this.bcr14);
            this.groupBox8.Controls.Add(this.bcr13);
            this.groupBox8.Controls.Add(this.bcr12);
            this.groupBox8.Controls.Add(this.bcr11);
            this.groupBox8.Controls.Add(this.bcr10);
            this.groupBox8.Controls.Add(this.bcr9);
            this.groupBox8.Controls.Add(this.bcr8);
            this.groupBox8.Controls.Add(this.bcr7);
            this.groupBox8.Controls.Add(this.bcr6);
            this.groupBox8.Controls.Add(this.bcr5);
            this.groupBox8.Controls.Add(this.bcr4);
            this.groupBox8.Controls.Add(this.bcr3);
            this.groupBox8.Controls.Add(this.bcr2);
            this.groupBox8.Controls.Add(this.bcr1);
            this.groupBox8.Controls.Add(this.bct14);
            this.groupBox8.Controls.Add(this.bct13);
            this.groupBox8.Controls.Add(this.bct12);
            this.groupBox8.Controls.Add(this.bct11);
            this.groupBox8.Controls.Add(this.bct10);
            this.groupBox8.Controls.Add(this.bct9);
            this.groupBox8.Controls.Add(this.bct8);
            this.groupBox8.Controls.Add(this.bct7);
            this.groupBox8.Controls.Add(this.bct6);
            this.groupBox8.Controls.Add(this.bct5);
            this.groupBox8.Controls.Add(this.bct4);
            this.groupBox8.Controls.Add(this.bct3);
            this.groupBox8.Controls.Add(this.bct2);
            this.groupBox8.Controls.Add(this.bct1);
            this.groupBox8.Controls.Add(this.rdLac);
            this.groupBox8.Controls.Add(this.default_lac);
            this.groupBox8.Controls.Add(this.blac);
            this.groupBox8.Controls.Add(this.wrLac);
            this.groupBox8.Controls.Add(this.label49);
            this.groupBox8.Controls.Add(this.label50);
            this.groupBox8.Location = new System.Drawing.Point(3, 3);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(779, 127);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            // 
            // label114
            // 
            this.label114.Cursor = System.Windows.Forms.Cursors.Default;
            this.label114.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label114.Location = new System.Drawing.Point(271, 90);
            this.label114.Name = "label114";
            this.label114.Size = new System.Drawing.Size(33, 19);
            this.label114.TabIndex = 103;
            this.label114.Text = "Hour";
            // 
            // use_hour_lac
            // 
            this.use_hour_lac.Cursor = System.Windows.Forms.Cursors.Default;
            this.use_hour_lac.Location = new System.Drawing.Point(200, 88);
            this.use_hour_lac.Name = "use_hour_lac";
            this.use_hour_lac.ReadOnly = true;
            this.use_hour_lac.Size = new System.Drawing.Size(65, 22);
            this.use_hour_lac.TabIndex = 102;
            this.use_hour_lac.Text = "0";
            this.use_hour_lac.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label115
            // 
            this.label115.Cursor = System.Windows.Forms.Cursors.Default;
            this.label115.Location = new System.Drawing.Point(107, 90);
            this.label115.Name = "label115";
            this.label115.Size = new System.Drawing.Size(87, 19);
            this.label115.TabIndex = 101;
            this.label115.Text = "Power on Time";
            this.label115.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bcr14
            // 
            this.bcr14.Location = new System.Drawing.Point(660, 20);
            this.bcr14.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bcr14.Name = "bcr14";
            this.bcr14.Size = new System.Drawing.Size(40, 22);
            this.bcr14.TabIndex = 100;
            this.bcr14.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bcr14.Value = new decimal(new int[] {
            18,
            0,
            0,
            0});
            this.bcr14.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bcr13
            // 
            this.bcr13.Location = new System.Drawing.Point(610, 20);
            this.bcr13.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bcr13.Name = "bcr13";
            this.bcr13.Size = new System.Drawing.Size(40, 22);
            this.bcr13.TabIndex = 99;
            this.bcr13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bcr13.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.bcr13.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bcr12
            // 
            this.bcr12.Location = new System.Drawing.Point(560, 20);
            this.bcr12.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bcr12.Name = "bcr12";
            this.bcr12.Size = new System.Drawing.Size(40, 22);
            this.bcr12.TabIndex = 98;
            this.bcr12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bcr12.Value = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.bcr12.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bcr11
            // 
            this.bcr11.Location = new System.Drawing.Point(510, 20);
            this.bcr11.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bcr11.Name = "bcr11";
            this.bcr11.Size = new System.Drawing.Size(40, 22);
            this.bcr11.TabIndex = 97;
            this.bcr11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bcr11.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.bcr11.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bcr10
            // 
            this.bcr10.Location = new System.Drawing.Point(460, 20);
            this.bcr10.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bcr10.Name = "bcr10";
            this.bcr10.Size = new System.Drawing.Size(40, 22);
            this.bcr10.TabIndex = 96;
            this.bcr10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bcr10.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.bcr10.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bcr9
            // 
            this.bcr9.Location = new System.Drawing.Point(410, 20);
            this.bcr9.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bcr9.Name = "bcr9";
            this.bcr9.Size = new System.Drawing.Size(40, 22);
            this.bcr9.TabIndex = 95;
            this.bcr9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bcr9.Value = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.bcr9.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bcr8
            // 
            this.bcr8.Location = new System.Drawing.Point(360, 20);
            this.bcr8.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bcr8.Name = "bcr8";
            this.bcr8.Size = new System.Drawing.Size(40, 22);
            this.bcr8.TabIndex = 94;
            this.bcr8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bcr8.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.bcr8.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bcr7
            // 
            this.bcr7.Location = new System.Drawing.Point(310, 20);
            this.bcr7.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bcr7.Name = "bcr7";
            this.bcr7.Size = new System.Drawing.Size(40, 22);
            this.bcr7.TabIndex = 93;
            this.bcr7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bcr7.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.bcr7.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bcr6
            // 
            this.bcr6.Location = new System.Drawing.Point(260, 20);
            this.bcr6.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bcr6.Name = "bcr6";
            this.bcr6.Size = new System.Drawing.Size(40, 22);
            this.bcr6.TabIndex = 92;
            this.bcr6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bcr6.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.bcr6.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bcr5
            // 
            this.bcr5.Location = new System.Drawing.Point(210, 20);
            this.bcr5.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bcr5.Name = "bcr5";
            this.bcr5.Size = new System.Drawing.Size(40, 22);
            this.bcr5.TabIndex = 91;
            this.bcr5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bcr5.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.bcr5.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bcr4
            // 
            this.bcr4.Location = new System.Drawing.Point(160, 20);
            this.bcr4.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bcr4.Name = "bcr4";
            this.bcr4.Size = new System.Drawing.Size(40, 22);
            this.bcr4.TabIndex = 90;
            this.bcr4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bcr4.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.bcr4.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bcr3
            // 
            this.bcr3.Location = new System.Drawing.Point(110, 20);
            this.bcr3.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bcr3.Name = "bcr3";
            this.bcr3.Size = new System.Drawing.Size(40, 22);
            this.bcr3.TabIndex = 89;
            this.bcr3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bcr3.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.bcr3.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bcr2
            // 
            this.bcr2.Location = new System.Drawing.Point(60, 20);
            this.bcr2.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bcr2.Name = "bcr2";
            this.bcr2.Size = new System.Drawing.Size(40, 22);
            this.bcr2.TabIndex = 88;
            this.bcr2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bcr2.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.bcr2.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bcr1
            // 
            this.bcr1.Cursor = System.Windows.Forms.Cursors.Default;
            this.bcr1.Location = new System.Drawing.Point(10, 20);
            this.bcr1.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bcr1.Name = "bcr1";
            this.bcr1.Size = new System.Drawing.Size(40, 22);
            this.bcr1.TabIndex = 87;
            this.bcr1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bcr1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.bcr1.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bct14
            // 
            this.bct14.Location = new System.Drawing.Point(660, 48);
            this.bct14.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bct14.Name = "bct14";
            this.bct14.Size = new System.Drawing.Size(40, 22);
            this.bct14.TabIndex = 86;
            this.bct14.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bct14.Value = new decimal(new int[] {
            36,
            0,
            0,
            0});
            this.bct14.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bct13
            // 
            this.bct13.Location = new System.Drawing.Point(610, 48);
            this.bct13.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bct13.Name = "bct13";
            this.bct13.Size = new System.Drawing.Size(40, 22);
            this.bct13.TabIndex = 85;
            this.bct13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bct13.Value = new decimal(new int[] {
            34,
            0,
            0,
            0});
            this.bct13.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bct12
            // 
            this.bct12.Location = new System.Drawing.Point(560, 48);
            this.bct12.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bct12.Name = "bct12";
            this.bct12.Size = new System.Drawing.Size(40, 22);
            this.bct12.TabIndex = 84;
            this.bct12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bct12.Value = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.bct12.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bct11
            // 
            this.bct11.Location = new System.Drawing.Point(510, 48);
            this.bct11.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bct11.Name = "bct11";
            this.bct11.Size = new System.Drawing.Size(40, 22);
            this.bct11.TabIndex = 83;
            this.bct11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bct11.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.bct11.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bct10
            // 
            this.bct10.Location = new System.Drawing.Point(460, 48);
            this.bct10.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bct10.Name = "bct10";
            this.bct10.Size = new System.Drawing.Size(40, 22);
            this.bct10.TabIndex = 82;
            this.bct10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bct10.Value = new decimal(new int[] {
            28,
            0,
            0,
            0});
            this.bct10.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bct9
            // 
            this.bct9.Location = new System.Drawing.Point(410, 48);
            this.bct9.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bct9.Name = "bct9";
            this.bct9.Size = new System.Drawing.Size(40, 22);
            this.bct9.TabIndex = 81;
            this.bct9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bct9.Value = new decimal(new int[] {
            26,
            0,
            0,
            0});
            this.bct9.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bct8
            // 
            this.bct8.Location = new System.Drawing.Point(360, 48);
            this.bct8.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bct8.Name = "bct8";
            this.bct8.Size = new System.Drawing.Size(40, 22);
            this.bct8.TabIndex = 80;
            this.bct8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bct8.Value = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.bct8.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bct7
            // 
            this.bct7.Location = new System.Drawing.Point(310, 48);
            this.bct7.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bct7.Name = "bct7";
            this.bct7.Size = new System.Drawing.Size(40, 22);
            this.bct7.TabIndex = 79;
            this.bct7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bct7.Value = new decimal(new int[] {
            22,
            0,
            0,
            0});
            this.bct7.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bct6
            // 
            this.bct6.Location = new System.Drawing.Point(260, 48);
            this.bct6.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bct6.Name = "bct6";
            this.bct6.Size = new System.Drawing.Size(40, 22);
            this.bct6.TabIndex = 78;
            this.bct6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bct6.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.bct6.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bct5
            // 
            this.bct5.Location = new System.Drawing.Point(210, 48);
            this.bct5.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bct5.Name = "bct5";
            this.bct5.Size = new System.Drawing.Size(40, 22);
            this.bct5.TabIndex = 77;
            this.bct5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bct5.Value = new decimal(new int[] {
            18,
            0,
            0,
            0});
            this.bct5.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bct4
            // 
            this.bct4.Location = new System.Drawing.Point(160, 48);
            this.bct4.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bct4.Name = "bct4";
            this.bct4.Size = new System.Drawing.Size(40, 22);
            this.bct4.TabIndex = 76;
            this.bct4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bct4.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.bct4.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bct3
            // 
            this.bct3.Location = new System.Drawing.Point(110, 48);
            this.bct3.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bct3.Name = "bct3";
            this.bct3.Size = new System.Drawing.Size(40, 22);
            this.bct3.TabIndex = 75;
            this.bct3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bct3.Value = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.bct3.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bct2
            // 
            this.bct2.Location = new System.Drawing.Point(60, 48);
            this.bct2.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bct2.Name = "bct2";
            this.bct2.Size = new System.Drawing.Size(40, 22);
            this.bct2.TabIndex = 74;
            this.bct2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bct2.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.bct2.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // bct1
            // 
            this.bct1.Cursor = System.Windows.Forms.Cursors.Default;
            this.bct1.Location = new System.Drawing.Point(10, 48);
            this.bct1.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.bct1.Name = "bct1";
            this.bct1.Size = new System.Drawing.Size(40, 22);
            this.bct1.TabIndex = 3;
            this.bct1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.bct1.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.bct1.ValueChanged += new System.EventHandler(this.tabc_Selected);
            // 
            // rdLac
            // 
            this.rdLac.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rdLac.Location = new System.Drawing.Point(609, 88);
            this.rdLac.Name = "rdLac";
            this.rdLac.Size = new System.Drawing.Size(80, 22);
            this.rdLac.TabIndex = 27;
            this.rdLac.Text = "Read";
            this.rdLac.UseVisualStyleBackColor = true;
            this.rdLac.Click += new System.EventHandler(this.rdLac_Click);
            // 
            // default_lac
            // 
            this.default_lac.Cursor = System.Windows.Forms.Cursors.Hand;
            this.default_lac.Location = new System.Drawing.Point(348, 88);
            this.default_lac.Name = "default_lac";
            this.default_lac.Size = new System.Drawing.Size(75, 22);
            this.default_lac.TabIndex = 73;
            this.default_lac.Text = "Default";
            this.default_lac.UseVisualStyleBackColor = true;
            this.default_lac.Click += new System.EventHandler(this.default_lac_Cliack);
            // 
            // blac
            // 
            this.blac.Cursor = System.Windows.Forms.Cursors.Hand;
            this.blac.Location = new System.Drawing.Point(10, 88);
            this.blac.Name = "blac";
            this.blac.Size = new System.Drawing.Size(90, 22);
            this.blac.TabIndex = 23;
            this.blac.Text = "Enable";
            this.blac.UseVisualStyleBackColor = true;
            // 
            // wrLac
            // 
            this.wrLac.Cursor = System.Windows.Forms.Cursors.Hand;
            this.wrLac.Location = new System.Drawing.Point(473, 88);
            this.wrLac.Name = "wrLac";
            this.wrLac.Size = new System.Drawing.Size(80, 22);
            this.wrLac.TabIndex = 26;
            this.wrLac.Text = "Set";
            this.wrLac.UseVisualStyleBackColor = true;
            this.wrLac.Click += new System.EventHandler(this.wrLac_Click);
            // 
            // label49
            // 
            this.label49.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.Location = new System.Drawing.Point(710, 50);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(60, 19);
            this.label49.TabIndex = 72;
            this.label49.Text = "khour";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label50
            // 
            this.label50.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.Location = new System.Drawing.Point(710, 20);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(60, 19);
            this.label50.TabIndex = 71;
            this.label50.Text = "%";
            this.label50.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tp_timing
            // 
            this.tp_timing.BackColor = System.Drawing.Color.Gainsboro;
            this.tp_timing.Controls.Add(this.label109);
            this.tp_timing.Controls.Add(this.chart_timing);
            this.tp_timing.Controls.Add(this.groupBox6);
            this.tp_timing.Location = new System.Drawing.Point(4, 23);
            this.tp_timing.Name = "tp_timing";
            this.tp_timing.Size = new System.Drawing.Size(807, 400);
            this.tp_timing.TabIndex = 7;
            this.tp_timing.Text = "Timing";
            // 
            // label109
            // 
            this.label109.AutoSize = true;
            this.label109.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label109.Location = new System.Drawing.Point(207, 381);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(88, 14);
            this.label109.TabIndex = 31;
            this.label109.Text = "Dimming Curve";
            // 
            // chart_timing
            // 
            this.chart_timing.BackColor = System.Drawing.Color.LightGray;
            chartArea2.AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Hours;
            chartArea2.AxisX.MajorGrid.Enabled = false;
            chartArea2.AxisX.MajorGrid.Interval = 0D;
            chartArea2.AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Minutes;
            chartArea2.AxisX.Maximum = 24D;
            chartArea2.AxisX.Minimum = 0D;
            chartArea2.AxisX.MinorGrid.Enabled = true;
            chartArea2.AxisX.MinorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Hours;
            chartArea2.AxisX.Title = "Time";
            chartArea2.AxisX.TitleAlignment = System.Drawing.StringAlignment.Far;
            chartArea2.AxisY.Maximum = 100D;
            chartArea2.AxisY.Minimum = 0D;
            chartArea2.AxisY.Title = "Current(%)";
            chartArea2.AxisY.TitleAlignment = System.Drawing.StringAlignment.Far;
            chartArea2.Name = "ChartArea1";
            this.chart_timing.ChartAreas.Add(chartArea2);
            this.chart_timing.Cursor = System.Windows.Forms.Cursors.Cross;
            legend2.Enabled = false;
            legend2.Name = "Legend1";
            this.chart_timing.Legends.Add(legend2);
            this.chart_timing.Location = new System.Drawing.Point(3, 13);
            this.chart_timing.Name = "chart_timing";
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StepLine;
            series4.IsValueShownAsLabel = true;
            series4.Label = "#VAL%";
            series4.Legend = "Legend1";
            series4.Name = "sTiming";
            series4.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series5.Color = System.Drawing.Color.Lime;
            series5.IsValueShownAsLabel = true;
            series5.Label = "#VALX";
            series5.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            series5.Legend = "Legend1";
            series5.Name = "sCurXY";
            series5.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            series6.ChartArea = "ChartArea1";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series6.Color = System.Drawing.Color.Fuchsia;
            series6.IsValueShownAsLabel = true;
            series6.Label = "#VALX";
            series6.LabelForeColor = System.Drawing.Color.Fuchsia;
            series6.Legend = "Legend1";
            series6.Name = "smn";
            series6.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            this.chart_timing.Series.Add(series4);
            this.chart_timing.Series.Add(series5);
            this.chart_timing.Series.Add(series6);
            this.chart_timing.Size = new System.Drawing.Size(489, 365);
            this.chart_timing.TabIndex = 1;
            this.chart_timing.Text = "chart1";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label64);
            this.groupBox6.Controls.Add(this.label62);
            this.groupBox6.Controls.Add(this.label60);
            this.groupBox6.Controls.Add(this.label122);
            this.groupBox6.Controls.Add(this.midnight);
            this.groupBox6.Controls.Add(this.label58);
            this.groupBox6.Controls.Add(this.label53);
            this.groupBox6.Controls.Add(this.label52);
            this.groupBox6.Controls.Add(this.TimType);
            this.groupBox6.Controls.Add(this.label51);
            this.groupBox6.Controls.Add(this.dateTimePicker7);
            this.groupBox6.Controls.Add(this.dateTimePicker6);
            this.groupBox6.Controls.Add(this.dateTimePicker5);
            this.groupBox6.Controls.Add(this.dateTimePicker4);
            this.groupBox6.Controls.Add(this.dateTimePicker3);
            this.groupBox6.Controls.Add(this.dateTimePicker2);
            this.groupBox6.Controls.Add(this.dateTimePicker1);
            this.groupBox6.Controls.Add(this.label125);
            this.groupBox6.Controls.Add(this.label123);
            this.groupBox6.Controls.Add(this.ptma);
            this.groupBox6.Controls.Add(this.label124);
            this.groupBox6.Controls.Add(this.label116);
            this.groupBox6.Controls.Add(this.poth);
            this.groupBox6.Controls.Add(this.refDays);
            this.groupBox6.Controls.Add(this.label105);
            this.groupBox6.Controls.Add(this.label117);
            this.groupBox6.Controls.Add(this.rdTimingDim);
            this.groupBox6.Controls.Add(this.label69);
            this.groupBox6.Controls.Add(this.wrTimingDim);
            this.groupBox6.Controls.Add(this.t7_ratio);
            this.groupBox6.Controls.Add(this.label67);
            this.groupBox6.Controls.Add(this.t6_ratio);
            this.groupBox6.Controls.Add(this.label65);
            this.groupBox6.Controls.Add(this.t5_ratio);
            this.groupBox6.Controls.Add(this.label63);
            this.groupBox6.Controls.Add(this.t4_ratio);
            this.groupBox6.Controls.Add(this.label61);
            this.groupBox6.Controls.Add(this.t3_ratio);
            this.groupBox6.Controls.Add(this.label59);
            this.groupBox6.Controls.Add(this.t2_ratio);
            this.groupBox6.Controls.Add(this.label57);
            this.groupBox6.Controls.Add(this.label56);
            this.groupBox6.Controls.Add(this.label55);
            this.groupBox6.Controls.Add(this.t1_ratio);
            this.groupBox6.Controls.Add(this.label54);
            this.groupBox6.Location = new System.Drawing.Point(498, 3);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(303, 392);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            // 
            // label64
            // 
            this.label64.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label64.Location = new System.Drawing.Point(10, 228);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(90, 18);
            this.label64.TabIndex = 126;
            this.label64.Text = "Timer7";
            // 
            // label62
            // 
            this.label62.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label62.Location = new System.Drawing.Point(10, 200);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(90, 18);
            this.label62.TabIndex = 125;
            this.label62.Text = "Timer6";
            // 
            // label60
            // 
            this.label60.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.Location = new System.Drawing.Point(10, 172);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(90, 18);
            this.label60.TabIndex = 124;
            this.label60.Text = "Timer5";
            // 
            // label122
            // 
            this.label122.Cursor = System.Windows.Forms.Cursors.Default;
            this.label122.Location = new System.Drawing.Point(10, 340);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(160, 18);
            this.label122.TabIndex = 111;
            this.label122.Text = "Midnight";
            this.label122.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // midnight
            // 
            this.midnight.AllowDrop = true;
            this.midnight.CustomFormat = "dd HH:mm";
            this.midnight.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.midnight.Location = new System.Drawing.Point(180, 338);
            this.midnight.Name = "midnight";
            this.midnight.ShowUpDown = true;
            this.midnight.Size = new System.Drawing.Size(70, 22);
            this.midnight.TabIndex = 32;
            this.midnight.Value = new System.DateTime(2019, 12, 20, 0, 0, 0, 0);
            this.midnight.ValueChanged += new System.EventHandler(this.OnChangedmn);
            // 
            // label58
            // 
            this.label58.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label58.Location = new System.Drawing.Point(10, 144);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(90, 18);
            this.label58.TabIndex = 123;
            this.label58.Text = "Timer4";
            // 
            // label53
            // 
            this.label53.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label53.Location = new System.Drawing.Point(10, 116);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(90, 14);
            this.label53.TabIndex = 122;
            this.label53.Text = "Timer3";
            // 
            // label52
            // 
            this.label52.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label52.Location = new System.Drawing.Point(10, 88);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(90, 18);
            this.label52.TabIndex = 121;
            this.label52.Text = "Timer2";
            // 
            // TimType
            // 
            this.TimType.FormattingEnabled = true;
            this.TimType.Items.AddRange(new object[] {
            "Timming",
            "Virtual Midnight",
            "Self Adaption"});
            this.TimType.Location = new System.Drawing.Point(105, 16);
            this.TimType.Name = "TimType";
            this.TimType.Size = new System.Drawing.Size(170, 22);
            this.TimType.TabIndex = 120;
            this.TimType.SelectedIndexChanged += new System.EventHandler(this.onChangedTimType);
            // 
            // label51
            // 
            this.label51.Cursor = System.Windows.Forms.Cursors.Default;
            this.label51.Location = new System.Drawing.Point(10, 18);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(90, 18);
            this.label51.TabIndex = 119;
            this.label51.Text = "Timming Type";
            // 
            // dateTimePicker7
            // 
            this.dateTimePicker7.AllowDrop = true;
            this.dateTimePicker7.CustomFormat = "dd HH:mm";
            this.dateTimePicker7.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker7.Location = new System.Drawing.Point(105, 226);
            this.dateTimePicker7.Name = "dateTimePicker7";
            this.dateTimePicker7.ShowUpDown = true;
            this.dateTimePicker7.Size = new System.Drawing.Size(70, 22);
            this.dateTimePicker7.TabIndex = 118;
            this.dateTimePicker7.Value = new System.DateTime(2019, 12, 20, 7, 0, 0, 0);
            this.dateTimePicker7.ValueChanged += new System.EventHandler(this.OnChangedT7);
            // 
            // dateTimePicker6
            // 
            this.dateTimePicker6.AllowDrop = true;
            this.dateTimePicker6.CustomFormat = "dd HH:mm";
            this.dateTimePicker6.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker6.Location = new System.Drawing.Point(105, 198);
            this.dateTimePicker6.Name = "dateTimePicker6";
            this.dateTimePicker6.ShowUpDown = true;
            this.dateTimePicker6.Size = new System.Drawing.Size(70, 22);
            this.dateTimePicker6.TabIndex = 117;
            this.dateTimePicker6.Value = new System.DateTime(2019, 12, 20, 5, 0, 0, 0);
            this.dateTimePicker6.ValueChanged += new System.EventHandler(this.OnChangedT6);
            // 
            // dateTimePicker5
            // 
            this.dateTimePicker5.AllowDrop = true;
            this.dateTimePicker5.CustomFormat = "dd HH:mm";
            this.dateTimePicker5.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker5.Location = new System.Drawing.Point(105, 170);
            this.dateTimePicker5.Name = "dateTimePicker5";
            this.dateTimePicker5.ShowUpDown = true;
            this.dateTimePicker5.Size = new System.Drawing.Size(70, 22);
            this.dateTimePicker5.TabIndex = 116;
            this.dateTimePicker5.Value = new System.DateTime(2019, 12, 20, 3, 0, 0, 0);
            this.dateTimePicker5.ValueChanged += new System.EventHandler(this.OnChangedT5);
            // 
            // dateTimePicker4
            // 
            this.dateTimePicker4.AllowDrop = true;
            this.dateTimePicker4.CustomFormat = "dd HH:mm";
            this.dateTimePicker4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker4.Location = new System.Drawing.Point(105, 142);
            this.dateTimePicker4.Name = "dateTimePicker4";
            this.dateTimePicker4.ShowUpDown = true;
            this.dateTimePicker4.Size = new System.Drawing.Size(70, 22);
            this.dateTimePicker4.TabIndex = 115;
            this.dateTimePicker4.Value = new System.DateTime(2019, 12, 20, 0, 0, 0, 0);
            this.dateTimePicker4.ValueChanged += new System.EventHandler(this.OnChangedT4);
            // 
            // dateTimePicker3
            // 
            this.dateTimePicker3.AllowDrop = true;
            this.dateTimePicker3.CustomFormat = "dd HH:mm";
            this.dateTimePicker3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker3.Location = new System.Drawing.Point(105, 114);
            this.dateTimePicker3.Name = "dateTimePicker3";
            this.dateTimePicker3.ShowUpDown = true;
            this.dateTimePicker3.Size = new System.Drawing.Size(70, 22);
            this.dateTimePicker3.TabIndex = 114;
            this.dateTimePicker3.Value = new System.DateTime(2019, 12, 19, 21, 0, 0, 0);
            this.dateTimePicker3.ValueChanged += new System.EventHandler(this.OnChangedT3);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.AllowDrop = true;
            this.dateTimePicker2.CustomFormat = "dd HH:mm";
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new System.Drawing.Point(105, 86);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.ShowUpDown = true;
            this.dateTimePicker2.Size = new System.Drawing.Size(70, 22);
            this.dateTimePicker2.TabIndex = 113;
            this.dateTimePicker2.Value = new System.DateTime(2019, 12, 19, 19, 0, 0, 0);
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.OnChangedT2);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.AllowDrop = true;
            this.dateTimePicker1.CustomFormat = "dd HH:mm";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(105, 58);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(70, 22);
            this.dateTimePicker1.TabIndex = 112;
            this.dateTimePicker1.Value = new System.DateTime(2019, 12, 19, 17, 0, 0, 0);
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.OnChangedT1);
            // 
            // label125
            // 
            this.label125.Cursor = System.Windows.Forms.Cursors.Default;
            this.label125.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label125.Location = new System.Drawing.Point(240, 284);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(60, 18);
            this.label125.TabIndex = 110;
            this.label125.Text = "Day";
            this.label125.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label123
            // 
            this.label123.Cursor = System.Windows.Forms.Cursors.Default;
            this.label123.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label123.Location = new System.Drawing.Point(240, 312);
            this.label123.Name = "label123";
        }
    }
}
