/*
 * Event handlers for the main form's driver tuning pages, and the save and load path for driver
 * settings. Text fields for the NTC and OTP limits are clamped in place. Calibration buttons send
 * step numbers through the calibration objects (ikvo, ikio, ik10v, ikpi), and read buttons request
 * values with iCmd.read_cmd. Firmware download flips bNewFW, reopens serialPort1 and lets timer8
 * drive iDlfw until it reports an end. saveCfg fills a 4096-byte buffer with a header and command
 * blocks, and getCfg walks the same layout back into the controls through the get_* and set*
 * helpers.
 */
using System;
namespace Config
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /**
         * 响应回车
         * 调整上下限
         * */
        private void ntc_R1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Acts only on Enter. It clamps ntc_R1 between a floor of 25 and the current ntc_R2
            // value, testing the ceiling first. For example, with R2 = 100, typing 150 becomes 100
            // and typing 10 becomes 25. If R2 is below 25, the ceiling wins, so R1 = 30 with R2 =
            // 20 gives 20.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                int range = MyUtil.ToInt(ntc_R1.Text);
                int range_max = MyUtil.ToInt(ntc_R2.Text);
                int range_min = 25;
                if (range > range_max)
                {
                    range = range_max;
                    ntc_R1.Text = System.Convert.ToString(range);
                }
                else if (range < range_min)
                {
                    range = range_min;
                    ntc_R1.Text = System.Convert.ToString(range);
                }
            }
        }
        /**
        * 响应回车
        * 调整上下限
        * */
        private void ntc_R2_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Acts only on Enter. It clamps ntc_R2 between the current ntc_R1 value and a ceiling
            // of 125, testing the floor first. With R1 = 40, typing 200 becomes 125 and typing 30
            // becomes 40. With R1 = 130 and R2 = 128 the floor wins and the result is 130.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                int range_min = MyUtil.ToInt(ntc_R1.Text);
                int range_max = MyUtil.ToInt(ntc_R2.Text);
                int range = 125;
                if (range_max < range_min)
                {
                    range_max = range_min;
                    ntc_R2.Text = System.Convert.ToString(range_max);
                }
                else if (range_max > range)
                {
                    range_max = range;
                    ntc_R2.Text = System.Convert.ToString(range_max);
                }
            }
        }

        private void ntc_R1_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void ntc_R2_TextChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Runs on every text change and keeps the ratio within 0..100. Writing Text back raises
        /// this handler again, but the new value is already in range, so the second pass changes
        /// nothing.
        /// </summary>
        private void ntc_outRatio_TextChanged(object sender, System.EventArgs e)
        {
            int val = MyUtil.ToInt(ntc_outRatio.Text);
            if (val > 100)
            {
                val = 100;
                ntc_outRatio.Text = System.Convert.ToString(val);
            }
            else if (val < 0)
            {
                val = 0;
                ntc_outRatio.Text = System.Convert.ToString(val);
            }
        }
        //OTP
        private void bt_otpSet_Click(object sender, System.EventArgs e)
        {
            // The port must have a driver before anything is sent. The job mask tested below is
            // the same one saveCfg uses to decide whether an OTP block goes into a file.
            int portNo = getPortNo();
            if (!hasDriver(portNo))
            {
                return;
            }
            if (ipart.check_jobs(17592186044416uL))
            {
                // set_otp is given a null buffer and the form's offset field here. saveCfg calls
                // the same method with its file buffer and running index instead.
                set_otp(portNo, null, ref offset);
            }
        }

        private void bt_otpRead_Click(object sender, System.EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo))
            {
                return;
            }
            // Subcommand 11 is the same number that getCfg routes to get_otp when it parses a
            // file.
            iCmd.read_cmd(162, 11, portNo);
        }
        /**
        * 响应回车
        * 调整上下限
        * */
        private void otp_T1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Acts only on Enter. It clamps otp_T1 between 0 and the current otp_T2, testing the
            // ceiling first. With T2 = 90, typing 95 becomes 90 and typing -5 becomes 0.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                int range_min = MyUtil.ToInt(otp_T1.Text);
                int range_max = MyUtil.ToInt(otp_T2.Text);
                if (range_min > range_max)
                {
                    range_min = range_max;
                    otp_T1.Text = System.Convert.ToString(range_min);
                }
                else if (range_min < 0)
                {
                    range_min = 0;
                    otp_T1.Text = System.Convert.ToString(range_min);
                }
            }
        }
        /**
        * 响应回车
        * 调整上下限
        * */
        private void otp_T2_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Acts only on Enter. It clamps otp_T2 to a ceiling of 125 and a floor of otp_T1. The
            // ceiling is tested before the floor, the reverse of ntc_R2_KeyUp. So T1 = 130 with T2
            // = 128 gives 125 here, where ntc_R2_KeyUp would give 130.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                int range_min = MyUtil.ToInt(otp_T1.Text);
                int range_max = MyUtil.ToInt(otp_T2.Text);
                int range = 125;
                if (range_max > range)
                {
                    range_max = range;
                    otp_T2.Text = System.Convert.ToString(range_max);
                }
                else if (range_max < range_min)
                {
                    range_max = range_min;
                    otp_T2.Text = System.Convert.ToString(range_max);
                }
            }
        }

        private void otp_T1_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void otp_T2_TextChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Same 0..100 clamp as ntc_outRatio_TextChanged. The self-triggered second change event
        /// finds the value already in range.
        /// </summary>
        private void otp_outRatio_TextChanged(object sender, System.EventArgs e)
        {
            int val = MyUtil.ToInt(otp_outRatio.Text);
            if (val > 100)
            {
                val = 100;
                otp_outRatio.Text = System.Convert.ToString(val);
            }
            else if (val < 0)
            {
                val = 0;
                otp_outRatio.Text = System.Convert.ToString(val);
            }
        }

        private void tb_life_TextChanged(object sender, System.EventArgs e)
        {
            byte val = (byte)MyUtil.ToInt(tb_life.Text);
            val = (byte)(val | 0x100);
        }

        /// <summary>
        /// Shared body of the ten Vo step buttons. The button labelled n passes n - 1, so U1 sends
        /// 0x00 and U10 sends 0x09. The value is forwarded to ikvo.adjust with a null buffer and
        /// the form's offset field.
        /// </summary>
        private void adjVo_Click(uint val)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo))
            {
                return;
            }
            ikvo.adjust(val, getPortNo(), null, ref offset);
        }

        /// <summary>
        /// The button list runs from U10 down to U1, mapping to 0x09 down to 0x00.
        /// </summary>
        private void bt_jiaoU10_Click(object sender, System.EventArgs e)
        {
            adjVo_Click(0x09);
        }

        private void bt_jiaoU9_Click(object sender, System.EventArgs e)
        {
            adjVo_Click(0x08);
        }

        private void bt_jiaoU8_Click(object sender, System.EventArgs e)
        {
            adjVo_Click(0x07);
        }

        private void bt_jiaoU7_Click(object sender, System.EventArgs e)
        {
            adjVo_Click(0x06);
        }

        private void bt_jiaoU6_Click(object sender, System.EventArgs e)
        {
            adjVo_Click(0x05);
        }

        private void bt_jiaoU5_Click(object sender, System.EventArgs e)
        {
            adjVo_Click(0x04);
        }

        private void bt_jiaoU4_Click(object sender, System.EventArgs e)
        {
            adjVo_Click(0x03);
        }

        private void bt_jiaoU3_Click(object sender, System.EventArgs e)
        {
            adjVo_Click(0x02);
        }

        private void bt_jiaoU2_Click(object sender, System.EventArgs e)
        {
            adjVo_Click(0x01);
        }

        private void bt_jiaoU1_Click(object sender, System.EventArgs e)
        {
            adjVo_Click(0x00);
        }
        /**
         * 写入修正参数V0
         */
        private void bt_jiaou_set_Click(object sender, System.EventArgs e)
        {
            // Writes the Vo correction. bq() runs first, then adjust is called with 10. That is
            // one above the highest step button, and it is the same value saveCfg passes when it
            // puts the Vo block into a file.
            int portNo = getPortNo();
            if (!hasDriver(portNo))
            {
                return;
            }
            ikvo.bq();
            ikvo.adjust(10, getPortNo(), null, ref offset);
        }
        /**
         * 读取修正参数V0
         */
        private void bt_jiaou_read_Click(object sender, System.EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo))
            {
                return;
            }
            // The read request goes out only when this job mask is allowed. Vo uses subcommand 2,
            // Io uses 3 and 0-10V uses 7.
            if (ipart.check_jobs(1125899906842624uL))
            {
                iCmd.read_cmd(162, 2, portNo);
            }
        }

        // Adjust Io
        private void adjIo_Click(uint val)
        {
            // Same pattern as adjVo_Click, but sent to ikio. Buttons Ir1..Ir10 pass 0x00..0x09.
            int portNo = getPortNo();
            if (!hasDriver(portNo))
            {
                return;
            }
            ikio.adjust(val, getPortNo(), null, ref offset);
        }

        private void bt_jiaoIr10_Click(object sender, System.EventArgs e)
        {
            adjIo_Click(0x09);
        }

        private void bt_jiaoIr9_Click(object sender, System.EventArgs e)
        {
            adjIo_Click(0x08);
        }

        private void bt_jiaoIr8_Click(object sender, System.EventArgs e)
        {
            adjIo_Click(0x07);
        }

        private void bt_jiaoIr7_Click(object sender, System.EventArgs e)
        {
            adjIo_Click(0x06);
        }

        private void bt_jiaoIr6_Click(object sender, System.EventArgs e)
        {
            adjIo_Click(0x05);
        }

        private void bt_jiaoIr5_Click(object sender, System.EventArgs e)
        {
            adjIo_Click(0x04);
        }

        private void bt_jiaoIr4_Click(object sender, System.EventArgs e)
        {
            adjIo_Click(0x03);
        }

        private void bt_jiaoIr3_Click(object sender, System.EventArgs e)
        {
            adjIo_Click(0x02);
        }

        private void bt_jiaoIr2_Click(object sender, System.EventArgs e)
        {
            adjIo_Click(0x01);
        }

        private void bt_jiaoIr1_Click(object sender, System.EventArgs e)
        {
            adjIo_Click(0x00);
        }

        private void bt_jiaoIr_read_Click(object sender, System.EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo))
            {
                return;
            }
            // Reads the Io correction with subcommand 3, gated by its own job mask.
            if (ipart.check_jobs(4503599627370496uL))
            {
                iCmd.read_cmd(162, 3, portNo);
            }
        }

        // Adjust Ipi
        private void num_adji_ratio_ValueChanged(object sender, System.EventArgs e)
        {
            // The decimal Value is cast to ushort, so any fraction is dropped. It is sent at once
            // on every value change, with subcommand 0x0e, to the selected port; this handler has
            // no hasDriver check.
            ushort val = (ushort)num_adji_ratio.Value;
            iir2k.setTestiCmd(0x0e, val, getPortNo());
        }
        //adjust 10v

        private void adj10v_Click(uint val)
        {
            // Same pattern as adjVo_Click, but sent to ik10v. Buttons 10V1..10V10 pass 0x00..0x09.
            int portNo = getPortNo();
            if (!hasDriver(portNo))
            {
                return;
            }
            ik10v.adjust(val, getPortNo(), null, ref offset);
        }

        private void bt_jiao10V10_Click(object sender, System.EventArgs e)
        {
            adj10v_Click(0x09);
        }

        private void bt_jiao10V9_Click(object sender, System.EventArgs e)
        {
            adj10v_Click(0x08);
        }

        private void bt_jiao10V8_Click(object sender, System.EventArgs e)
        {
            adj10v_Click(0x07);
        }

        private void bt_jiao10V7_Click(object sender, System.EventArgs e)
        {
            adj10v_Click(0x06);
        }

        private void bt_jiao10V6_Click(object sender, System.EventArgs e)
        {
            adj10v_Click(0x05);
        }

        private void bt_jiao10V5_Click(object sender, System.EventArgs e)
        {
            adj10v_Click(0x04);
        }

        private void bt_jiao10V4_Click(object sender, System.EventArgs e)
        {
            adj10v_Click(0x03);
        }

        private void bt_jiao10V3_Click(object sender, System.EventArgs e)
        {
            adj10v_Click(0x02);
        }

        private void bt_jiao10V2_Click(object sender, System.EventArgs e)
        {
            adj10v_Click(0x01);
        }

        private void bt_jiao10V1_Click(object sender, System.EventArgs e)
        {
            adj10v_Click(0x00);
        }

        private void bt_jiao10V_read_Click(object sender, System.EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo))
            {
                return;
            }
            // Reads the 0-10V correction with subcommand 7, gated by its own job mask.
            if (ipart.check_jobs(2251799813685248uL))
            {
                iCmd.read_cmd(162, 7, portNo);
            }
        }

        /// <summary>
        /// Returns p / 10 only while label_mode shows the user-mode text; otherwise it returns a
        /// fixed 100.0. For example, p = 750 gives 75.0 and p = 1000 gives 100.0.
        /// </summary>
        internal double getRmax(decimal p)
        {
            if (label_mode.Text.Equals(MfRs.GetString("bt_user.Text")))
            {
                return ((double)p) / (10.0); // 1k -》 100%
            }
            else
            {
                return 100.0;
            }
        }

        /// <summary>
        /// Checking the box is refused unless the model, dim type and dim curve each have a
        /// selection. Clearing Checked from inside this handler raises CheckedChanged again, so the
        /// else branch then runs and re-enables button_set_p and resets the state mask. Whatever
        /// the final state is, it is copied to every PortNfc in lnfc.
        /// </summary>
        private void autoSet_CheckedChanged(object sender, System.EventArgs e)
        {
            if (autoSet.Checked)
            {
                if (drv_xh.SelectedIndex == -1 ||
                 dimtype.SelectedIndex == -1 ||
                 dimCurve.SelectedIndex == -1)
                {
                    autoSet.Checked = false;
                }
                else
                {
                    button_set_p.Enabled = false;
                    iCmd.setStaSetAll(enum_state.msk_autoset);

                    if (drv_xh.SelectedIndex == -1)
                    {
                        drv_xh.SelectedIndex = 0;
                    }
                }
            }
            else
            {
                button_set_p.Enabled = true;
                iCmd.setStaSetAll(0);
            }
            foreach (PortNfc n in lnfc)
            {
                n.bAutoSet = autoSet.Checked;
            }
        }

        private void bt_eraseData_Click(object sender, System.EventArgs e)
        {
            int id;
            // Text that is not an integer sends nothing.
            if (!int.TryParse(tb_testdata.Text, out id)) return;
            iCmd.set_reset_data(id, getPortNo());
        }
        private void maxPower_ValueChanged(object sender, System.EventArgs e)
        {
            // When the requested power exceeds the rated power, Maximum is lowered to the rated
            // value. Value is then recomputed as Maximum * maxRio1 / 1000; for example, a rated
            // 100 with maxRio1 = 800 gives 80. updateRatio runs in every case.
            if (maxPo1.Value > (decimal)iCV.getPrated())
            {
                maxPo1.Maximum = ((decimal)iCV.getPrated());
                maxPo1.Value = (maxPo1.Maximum * maxRio1.Value) / 1000;
            }
            updateRatio(sender, e);
        }

        private void cb_adp_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void bt_newDriverFW_Click(object sender, System.EventArgs e)
        {
            // bNewFW makes this button a start/stop toggle. Starting closes serialPort1, pauses
            // 200 ms, then reopens it at 4800 baud, 8 data bits, one stop bit on the port shown in
            // comboBox1. Only a successful open arms timer8 at 160 ms and hands the port and model
            // to iDlfw.
            if (!bNewFW)
            {
                try
                {
                    if (serialPort1.IsOpen)
                    {
                        serialPort1.Close();
                        System.Threading.Thread.Sleep(200);
                    }
                    openCom(serialPort1, comboBox1.Text, 4800, 8, System.IO.Ports.StopBits.One);
                    if (serialPort1.IsOpen)
                    {
                        this.timer8.Interval = 160;
                        bt_newDriverFW.Text = MfRs.GetString("str:stop_dlfw");
                        this.iDlfw.initDrvDlfw(this.serialPort1, this.iCV.getMd());
                        this.timer8.Enabled = true;
                        this.bNewFW = true;
                    }
                    // The counters reset even if the port failed to open. Setting dlfwpl to -1
                    // makes the first progress value, 0 included, differ from it, so timer8_Tick
                    // shows it.
                    dlfwp = 0;
                    dlfwpl = -1;
                }
                catch (Exception ex)
                {
                }
            }
            else
            {
                // Stopping disables timer8, clears bNewFW and closes the port. The 200 ms pause
                // matches the start path.
                bt_newDriverFW.Text = MfRs.GetString("str:start_dlfw");
                this.timer8.Enabled = false;
                this.bNewFW = false;
                if (serialPort1.IsOpen)
                {
                    serialPort1.Close();
                    System.Threading.Thread.Sleep(200);
                }
            }
        }
        private void bt_newReaderFW_Click(object sender, System.EventArgs e)
        {
            // Reader firmware download uses one of two routes. With no PortNfc on the selected
            // port, a temporary one is created, scanned on comboBox1's port and checked with
            // getNewFW. With an existing one, its own comstr is used, the new version is shown and
            // the reader is rebooted. Both routes then close the device and take serialPort1 over
            // at 57600 baud with timer8 at 20 ms.
            if (!bNewFW)
            {
                try
                {
                    PortNfc nfc = getNfc();
                    string comStr;
                    String sInfo;
                    if (null == nfc)
                    {
                        comStr = comboBox1.Text;
                        nfc = new PortNfc(this.iCmd, MfRs, this.ipart, this.gbdebug, MyStr.serialPortKey, this.gbfinddrv);
                        nfc.StartScan(this.nport, comStr);
                        if (!nfc.getNewFW(0, guser))
                        {
                            sInfo = MfRs.GetString("str:noNewFW");
                            this.showMsg(sInfo);
                            // When no newer firmware is found, the temporary device is closed
                            // before returning, so it does not hold the port.
                            nfc.CloseDev();
                            return;
                        }
                    }
                    else
                    {
                        comStr = nfc.comstr;
                        // An existing reader with an empty port string ends the click without any
                        // message.
                        if ("".Equals(comStr))
                        {
                            return;
                        }
                        if (!nfc.getNewFW(0, guser))
                        {
                            sInfo = MfRs.GetString("str:noNewFW");
                            this.showMsg(sInfo);
                            return;
                        }
                        decimal ver = (decimal)nfc.ver;
                        // ver is divided as a decimal, so a stored 23 is shown as V2.3.
                        sInfo = MfRs.GetString("str:isNewFW") + " V" + System.Convert.ToString(ver / 10);
                        this.showMsg(sInfo);

                        nfc.reboot();
                    }
                    nfc.CloseDev();

                    if (serialPort1.IsOpen)
                    {
                        serialPort1.Close();
                        System.Threading.Thread.Sleep(200);
                    }
                    openCom(serialPort1, comStr, 57600, 8, System.IO.Ports.StopBits.One);
                    if (serialPort1.IsOpen)
                    {
                        this.timer8.Interval = 20;
                        bt_newReaderFW.Text = MfRs.GetString("str:stop_dlfw");
                        this.iDlfw.initNfcDlfw(this.serialPort1, nfc);
                        this.timer8.Enabled = true;
                        this.bNewFW = true;
                    }
                    dlfwp = 0;
                    dlfwpl = -1;
                }
                catch (Exception ex)
                {
                }
            }
            else
            {
                bt_newReaderFW.Text = MfRs.GetString("str:start_dlfw");
                this.timer8.Enabled = false;
                this.bNewFW = false;
                if (serialPort1.IsOpen)
                {
                    serialPort1.Close();
                    System.Threading.Thread.Sleep(200);
                }
            }
        }
        /// <summary>
        /// Returns the first PortNfc whose portNo equals the selected port, or null when none
        /// matches.
        /// </summary>
        private PortNfc getNfc()
        {
            int portNo = getPortNo();
            foreach (PortNfc nfc in this.lnfc)
            {
                if (nfc.portNo == portNo)
                {
                    return nfc;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns false for a null port. Otherwise it applies no parity, 4096/1024-byte buffers
        /// and 500 ms read and write timeouts, then opens the port. An exception from any setter or
        /// from Open is caught and leaves the result false; otherwise the result is the port's
        /// IsOpen.
        /// </summary>
        private bool openCom(System.IO.Ports.SerialPort sp, string PortName, int BaudRate, int DataBits, System.IO.Ports.StopBits StopBits)
        {
            bool ret = false;
            if (null == sp)
            {
                return false;
            }
            try
            {
                sp.PortName = PortName;
                sp.BaudRate = BaudRate;
                sp.DataBits = DataBits;
                sp.StopBits = StopBits;
                sp.ReadBufferSize = 4096;
                sp.WriteBufferSize = 1024;
                sp.ReadTimeout = 500;
                sp.WriteTimeout = 500;
                sp.Parity = System.IO.Ports.Parity.None;
                sp.Open();
                ret = sp.IsOpen;
            }
            catch (Exception ex)
            {
            }
            return ret;
        }

        private void timer8_Tick(object sender, System.EventArgs e)
        {
            // dlfwlock keeps a tick from running while an earlier one still holds the lock. The
            // lock is released after the catch, so an exception does not leave it set.
            if (dlfwlock)
            {
                return;
            }
            dlfwlock = true;
            try
            {
                String sInfo;
                // dlfw returns true while the download continues and updates dlfwp by reference.
                // The message is shown only when the percentage differs from the last one shown.
                if (iDlfw.dlfw(ref dlfwp))
                {
                    if (dlfwp != dlfwpl)
                    {
                        sInfo = MfRs.GetString("dlfwp") + dlfwp + "%";
                        this.showMsg(sInfo);
                        dlfwpl = dlfwp;
                    }
                }
                else
                {
                    // A false return ends the download. It is reported as success only when
                    // progress reached exactly 100; any other value is reported as failure.
                    if (dlfwp == 100)
                    {
                        sInfo = MfRs.GetString("dlfw_s");
                        this.showMsg(sInfo);
                    }
                    else
                    {
                        sInfo = MfRs.GetString("dlfw_f");
                        this.showMsg(sInfo);
                        if (this.iDlfw.isNewDrvFW())
                        {
                            // After a failed driver download, the driver button is enabled again.
                            this.bt_newDriverFW.Enabled = true;
                        }
                    }
                    // Teardown is the same for success and failure. Afterwards the button that
                    // matches the finished download type gets its start text back.
                    this.timer8.Enabled = false;
                    this.bNewFW = false;
                    this.serialPort1.Close();
                    if (this.iDlfw.isNewDrvFW())
                    {
                        this.bt_newDriverFW.Text = MfRs.GetString("str:start_dlfw");
                        // After a driver download, the firmware version label is refreshed. After
                        // a reader download, the reader device is reopened on comboBox1's port.
                        fwversion.Text = iCV.getFWver();
                    }
                    else if (this.iDlfw.isNewReaderFW())
                    {
                        this.bt_newReaderFW.Text = MfRs.GetString("str:start_dlfw");
                        PortNfc nfc = getNfc();
                        nfc.OpenDev(this.comboBox1.Text);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            this.dlfwlock = false;
        }
        private void getComs()
        {
            // Each value under this registry key holds a COM port name. Names already in comboBox1
            // are skipped, and existing items are never removed.
            Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Hardware\\DeviceMap\\SerialComm");
            if (registryKey != null)
            {
                string[] valueNames = registryKey.GetValueNames();
                foreach (string current in valueNames)
                {
                    string str = (string)registryKey.GetValue(current);
                    if (!this.comboBox1.Items.Contains(str))
                    {
                        this.comboBox1.Items.Add(str);
                    }
                }
                registryKey.Close();
            }
        }
        private void timer3_Tick(object sender, System.EventArgs e)
        {
            // Port-scan state machine. States 0 to 2 each run the first enabled scan among those
            // they check (DALI, then NFC, then COM) and advance by one state. When none of its
            // scans is enabled, a state ends the round. The round goes to state 4 if any port was
            // found, or back to 0 to scan again on the next tick.
            switch (scanSta)
            {
                case 0:
                    if (bscanDali)
                    {
                        findPort(bscanDali, false, false);
                        scanSta++;
                    }
                    else if (bscanNfc)
                    {
                        findPort(false, bscanNfc, false);
                        scanSta++;
                    }
                    else if (bscanCom)
                    {
                        findPort(false, false, bscanCom);
                        scanSta++;
                    }
                    else
                    {
                        // binitUpdatePort is cleared here, so the COM list is loaded once per
                        // setting of that flag, and only when this job mask allows it.
                        if (this.ipart.check_jobs(67108864uL) && this.binitUpdatePort)
                        {
                            this.binitUpdatePort = false;
                            this.getComs();
                        }
                        if (nport != 0)
                        {
                            scanSta = 4;
                        }
                        else
                        {
                            scanSta = 0;
                        }
                    }
                    break;
                case 1:
                    if (bscanNfc)
                    {
                        findPort(false, bscanNfc, false);
                        scanSta++;
                    }
                    else if (bscanCom)
                    {
                        findPort(false, false, bscanCom);
                        scanSta++;
                    }
                    else
                    {
                        if (this.ipart.check_jobs(67108864uL) && this.binitUpdatePort)
                        {
                            this.binitUpdatePort = false;
                            this.getComs();
                        }
                        if (nport != 0)
                        {
                            scanSta = 4;
                        }
                        else
                        {
                            scanSta = 0;
                        }
                    }
                    break;
                case 2:
                    if (bscanCom)
                    {
                        findPort(false, false, bscanCom);
                        scanSta++;
                    }
                    else
                    {
                        if (this.ipart.check_jobs(67108864uL) && this.binitUpdatePort)
                        {
                            this.binitUpdatePort = false;
                            this.getComs();
                        }
                        if (nport != 0)
                        {
                            scanSta = 4;
                        }
                        else
                        {
                            scanSta = 0;
                        }
                    }
                    break;
                case 3:
                    if (this.ipart.check_jobs(67108864uL) && this.binitUpdatePort)
                    {
                        this.binitUpdatePort = false;
                        this.getComs();
                    }
                    if (nport != 0)
                    {
                        scanSta = 4;
                    }
                    else
                    {
                        scanSta = 0;
                    }
                    break;
                case 4:
                    // State 4 stops the timer, ending scanning until something re-enables timer3.
                    timer3.Enabled = false;
                    break;
            }
        }
        private void bt_savecfg_Click(object sender, System.EventArgs e)
        {
            // Saving needs a selected driver model. The suggested file name is the data directory
            // plus the model's display text plus ".cfg".
            if (drv_xh.SelectedIndex == -1)
            {
                return;
            }
            string fileName = MyUtil.getdatadir() + drv_xh.Items[drv_xh.SelectedIndex] + ".cfg";
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.InitialDirectory = MyUtil.getdatadir();
            saveFileDialog.Filter = "cfg files (*.cfg)|*.cfg";
            saveFileDialog.FileName = fileName;
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.IO.Stream stream;
                if ((stream = saveFileDialog.OpenFile()) != null)
                {
                    // saveCfg writes the whole buffer into the chosen stream, which is closed
                    // right after.
                    this.saveCfg(stream);
                    stream.Close();
                }
            }
        }

        private void bt_readcfg_Click(object sender, System.EventArgs e)
        {
            string iniName = string.Empty;
            string fileName = string.Empty;
            byte[] buf = new byte[4096];
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            if (openFileDialog != null)
            {
                openFileDialog.InitialDirectory = MyUtil.getdatadir();
                openFileDialog.Filter = "cfg files (*.cfg)|*.cfg";
                openFileDialog.FilterIndex = 1;
                openFileDialog.RestoreDirectory = true;
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    fileName = openFileDialog.FileName;
                    System.IO.Stream stream = openFileDialog.OpenFile();
                    if (stream != null)
                    {
                        // One Read call fills at most 4096 bytes. Stream.Read may return fewer
                        // bytes than the file holds, and only the returned count is passed on to
                        // getCfg.
                        int num = stream.Read(buf, 0, 4096);
                        if (num > 0)
                        {
                            this.getCfg(buf, num);
                        }
                        stream.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Header layout matches saveCfg. Byte 0 holds the UI version, byte 1 the driver version,
        /// bytes 2-3 the model code and byte 4 the port number. Command blocks start at offset 8.
        /// </summary>
        private void getCfg(byte[] buf, int len)
        {
            int index = 0;
            int cmdlen = 0;
            uint dlen;
            int portNo;
            iCmd.buf2val(buf, 0, 1, out dlen);
            byte subcmd = (byte)dlen;
            iCmd.buf2val(buf, 1, 1, out dlen);
            int nVerDrv = (int)dlen;
            iCmd.buf2val(buf, 2, 2, out dlen);
            byte cmd = (byte)dlen;
            iCmd.buf2val(buf, 4, 1, out dlen);
            portNo = (int)dlen;
            // The port number from the file is turned back into a port name in comboBox1 when a
            // known port has that number.
            portNo2ComBox1(portNo);
            // These four boxes are cleared first. setBitMask only ever sets them true, so a file
            // whose mask and blocks do not enable a feature leaves it off.
            blac.Checked = false;
            botpd.Checked = false;
            botpl.Checked = false;
            cb_adp.Checked = false;
            index = 8;
            while (len > index)
            {
                // findCmd moves index to the start of the next command and returns its length.
                // Byte index+1 is the command and index+2 the subcommand. Command 160 with
                // subcommand 0, 1, 9, 10, 11 or 22 is parsed; anything else is skipped by its
                // length.
                cmdlen = iCmd.findCmd(buf, ref index, len);
                if (index >= len)
                {
                    break;
                }
                cmd = buf[index + 1];
                subcmd = buf[index + 2];
                if (cmd == 160)
                {
                    // The driver version from the header is set before any parser runs, because
                    // setRatio, setMaxPower and setBitMask branch on iver.highVerDrv.
                    iver.setnVerDrv(nVerDrv);
                    if (subcmd == 0)
                    {
                        get_para(buf, index, cmdlen);
                    }
                    else if (subcmd == 1)
                    {
                        get_ratio(buf, index, cmdlen);
                    }
                    else if (subcmd == 9)
                    {
                        get_timingdim(buf, index, cmdlen);
                    }
                    else if (subcmd == 10)
                    {
                        get_lac(buf, index, cmdlen);
                    }
                    else if (subcmd == 11)
                    {
                        get_otp(buf, index, cmdlen);
                    }
                    else if (subcmd == 22)
                    {
                        get_ntc(buf, index, cmdlen);
                    }
                }
                index += cmdlen;
            }
        }
        /// <summary>
        /// Searches the DALI ports, then the NFC ports, then the COM ports. The first portNo match
        /// sets comboBox1's text; with no match the text is left as it was.
        /// </summary>
        private void portNo2ComBox1(int portNo)
        {
            try
            {
                foreach (PortDali pd in ldali)
                {
                    if (pd.portNo == portNo)
                    {
                        comboBox1.Text = pd.portName;
                        return;
                    }
                }
                foreach (PortNfc nfc in lnfc)
                {
                    if (nfc.portNo == portNo)
                    {
                        comboBox1.Text = nfc.portName;
                        return;
                    }
                }
                foreach (PortCom pcom in lcom)
                {
                    if (pcom.portNo == portNo)
                    {
                        comboBox1.Text = pcom.portName;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The payload starts 4 bytes after the command start, and each buf2val call returns the
        /// next index. The layout is a 1-byte enable flag (1 checks botpl), two 2-byte limits each
        /// shifted left by 3 (a stored 12 shows as 96), and a 1-byte ratio.
        /// </summary>
        private void get_ntc(byte[] buf, int offset, int cmdlen)
        {
            uint temp;
            int index = offset + 4;
            index = iCmd.buf2val(buf, index, 1, out temp);
            botpl.Checked = temp == 1;
            index = iCmd.buf2val(buf, index, 2, out temp);
            temp <<= 3;
            ntc_R1.Text = System.Convert.ToString(temp);
            index = iCmd.buf2val(buf, index, 2, out temp);
            temp <<= 3;
            ntc_R2.Text = System.Convert.ToString(temp);
            index = iCmd.buf2val(buf, index, 1, out temp);
            ntc_outRatio.Text = System.Convert.ToString(temp);
        }
        /// <summary>
        /// Payload of four single bytes: an enable flag (1 checks botpd), T1, T2 and the output
        /// ratio, each shown unscaled.
        /// </summary>
        private void get_otp(byte[] buf, int offset, int cmdlen)
        {
            uint temp;
            int index = offset + 4;
            index = iCmd.buf2val(buf, index, 1, out temp);
            botpd.Checked = temp == 1;
            index = iCmd.buf2val(buf, index, 1, out temp);
            otp_T1.Text = System.Convert.ToString(temp);
            index = iCmd.buf2val(buf, index, 1, out temp);
            otp_T2.Text = System.Convert.ToString(temp);
            index = iCmd.buf2val(buf, index, 1, out temp);
            otp_outRatio.Text = System.Convert.ToString(temp);
        }
        private void get_lac(byte[] buf, int offset, int cmdlen)
        {
            System.Windows.Forms.NumericUpDown Rr;
            System.Windows.Forms.NumericUpDown Rt;
            uint temp;
            int index = offset + 4;

            // A command length of 8 is the short form with no curve points; blac is unchecked and
            // nothing else is read.
            if (cmdlen == 8)
            {
                blac.Checked = false;      // 兼容老协议
            }
            else
            {
                blac.Checked = true;
                index++;        // 丢弃第8字节
                // Fourteen byte pairs follow. The first byte of each pair goes to Lact[i] and the
                // second to Lacr[i]. A value outside a control's Minimum..Maximum leaves that
                // control unchanged.
                for (int i = 0; i < 14; i++)
                {
                    Rr = (System.Windows.Forms.NumericUpDown)this.Lacr[i];
                    Rt = (System.Windows.Forms.NumericUpDown)this.Lact[i];
                    index = iCmd.buf2val(buf, index, 1, out temp);
                    if (temp >= Rt.Minimum && temp <= Rt.Maximum)
                    {
                        Rt.Value = temp;
                    }
                    index = iCmd.buf2val(buf, index, 1, out temp);
                    if (temp >= Rr.Minimum && temp <= Rr.Maximum)
                    {
                        Rr.Value = temp;
                    }
                }
            }
        }
        private void get_timingdim(byte[] buf, int offset, int cmdlen)
        {
            DateTime begin;
            DateTime lm;
            System.Windows.Forms.DateTimePicker itm;
            System.Windows.Forms.NumericUpDown itr;
            uint temp;
            int index = offset + 4;
            // Every time in the block is a 2-byte minute offset from lm, taken once from Lth[0]
            // before any control is changed. For example, 90 gives lm plus 1 h 30 min.
            itm = (System.Windows.Forms.DateTimePicker)this.Lth[0];
            lm = itm.Value;
            index = iCmd.buf2val(buf, index, 2, out temp);
            begin = lm.AddMinutes((double)temp);
            midnight.Value = begin;
            index = iCmd.buf2val(buf, index, 1, out temp);
            // Only the low two bits pick the timing type, so 6 selects index 2.
            TimType.SelectedIndex = (int)(temp & 3);
            // Entries 1 to 7 each hold 2-byte minutes and a 1-byte ratio that is halved with
            // integer division, so 201 shows as 100.
            for (int i = 1; i < 8; i++)
            {
                itm = (System.Windows.Forms.DateTimePicker)this.Lth[i];
                itr = (System.Windows.Forms.NumericUpDown)this.Ltr[i];
                index = iCmd.buf2val(buf, index, 2, out temp);
                begin = lm.AddMinutes((double)temp);
                itm.Value = begin;
                index = iCmd.buf2val(buf, index, 1, out temp);
                temp = temp / 2;
                itr.Value = (decimal)temp;
            }
            // The trailing day count is applied only when it lies within refDays' range.
            index = iCmd.buf2val(buf, index, 1, out temp);
            if (temp <= refDays.Maximum && temp >= refDays.Minimum)
            {
                refDays.Value = (decimal)temp;
            }
        }
        /// <summary>
        /// Same first fields as get_para, without the model code or skipped bytes: 2-byte ratio,
        /// 1-byte dim type, 1-byte mask, then 2-byte max power.
        /// </summary>
        private void get_ratio(byte[] buf, int offset, int cmdlen)
        {
            uint temp;
            int index = offset + 4;

            index = iCmd.buf2val(buf, index, 2, out temp);
            setRatio(temp);
            index = iCmd.buf2val(buf, index, 1, out temp);
            setDimType(temp);
            index = iCmd.buf2val(buf, index, 1, out temp);
            setBitMask(temp);
            index = iCmd.buf2val(buf, index, 2, out temp);
            setMaxPower(temp);
        }
        private void get_para(byte[] buf, int offset, int cmdlen)
        {
            uint temp;
            int index = offset + 4;

            index = iCmd.buf2val(buf, index, 2, out temp);      // 比例系数
            setRatio(temp);
            index = iCmd.buf2val(buf, index, 1, out temp);      // 工作模式
            setDimType(temp);
            index = iCmd.buf2val(buf, index, 1, out temp);      // 功能掩码
            setBitMask(temp);
            index = iCmd.buf2val(buf, index, 2, out temp);      // 机种码
            // The 2-byte model code is mapped to a list index; -1 means unknown and keeps the
            // current model.
            int ii = iCV.mid2index(temp);
            if (ii != -1)
            {
                drv_xh.SelectedIndex = ii;
            }
            // After 2+1+1+2 bytes and these 11 skipped bytes, the max power sits at payload
            // offsets 17-18.
            index += 11;
            index = iCmd.buf2val(buf, index, 2, out temp);      // 上限功率
            setMaxPower(temp);
        }
        private void setMaxPower(uint temp)
        {
            // The raw value is converted by float2power, which is told whether the driver is at
            // least version 22. The decimal overload then applies it.
            decimal val = (decimal)MyFloat.float2power(temp, this.iver.highVerDrv(22));
            setMaxPower(val);
        }
        
        private void setBitMask(uint temp)
        {
            // Bit 0 chooses Linear when set and Logistic when clear. IndexOf returns -1 when the
            // text is missing, which clears the selection.
            int i = this.dimCurve.SelectedIndex;
            if ((temp & 1) == 1)
            {
                i = this.dimCurve.Items.IndexOf(MfRs.GetString("Linear"));
            }
            else
            {
                i = this.dimCurve.Items.IndexOf(MfRs.GetString("Logistic"));
            }
            this.dimCurve.SelectedIndex = i;
            // The feature bits count only for drivers at version 34 or later, the same 0x22 test
            // saveCfg uses. For example, 0x0B selects Linear and checks blac and botpl.
            if (this.iver.highVerDrv(34))
            {
                if ((temp & 2) == 2)
                {
                    this.blac.Checked = true;
                }
                if ((temp & 4) == 4)
                {
                    this.botpd.Checked = true;
                }
                if ((temp & 8) == 8)
                {
                    this.botpl.Checked = true;
                }
                if ((temp & 128) == 128)
                {
                    this.cb_adp.Checked = true;
                }
            }
        }
        private void setDimType(uint temp)
        {
            // Codes other than the seven listed keep the current selection, because i starts as
            // SelectedIndex. The timing codes 16, 17, 18 and 20 equal 16 plus 0, 1, 2 and 4.
            int i = this.dimtype.SelectedIndex;
            if (temp == 1)
            {
                i = this.dimtype.Items.IndexOf(MfRs.GetString("Dimming"));
            }
            else if (temp == 2)
            {
                i = this.dimtype.Items.IndexOf(MfRs.GetString("NB_Dim"));
            }
            else if (temp == 16)
            {
                i = this.dimtype.Items.IndexOf(MfRs.GetString("AstroDim"));
            }
            else if (temp == 4)
            {
                i = this.dimtype.Items.IndexOf(MfRs.GetString("DALI"));
            }
            else if (temp == 20)
            {
                i = this.dimtype.Items.IndexOf(MfRs.GetString("Timing_DALI"));
            }
            else if (temp == 17)
            {
                i = this.dimtype.Items.IndexOf(MfRs.GetString("Timing_Signal"));
            }
            else if (temp == 18)
            {
                i = this.dimtype.Items.IndexOf(MfRs.GetString("Timing_NB"));
            }
            this.dimtype.SelectedIndex = i;
        }
        private void setRatio(uint temp)
        {
            uint maxr;
            uint minr;
            // Newer drivers pack a 10-bit maximum (0..1023) below a 6-bit minimum. For example,
            // 21480 = (20 << 10) | 1000 gives max 1000 and min 20. Older drivers use a high byte
            // for max and a low byte for min, so 0x6414 gives 100 and 20, and the max goes into
            // maxRioh1 instead.
            if (this.iver.highVerDrv(22))
            {
                maxr = temp & 0x3FF;
                minr = (temp >> 10) & 0x3F;
                this.maxRio1.Value = (decimal)maxr;
                this.rmin.Value = (decimal)minr;
            }
            else
            {
                maxr = (temp >> 8) & 255;
                minr = temp & 255;
                this.maxRioh1.Value = (decimal)maxr;
                this.rmin.Value = (decimal)minr;
            }
        }
        
        private void saveCfg(System.IO.Stream fStream)
        {
            int index = 0;
            int portNo = getPortNo();
            uint dlen;
            byte[] buf = new byte[4096];
            if (fStream == null)
            {
                return;
            }
            // Header: UI version, driver version, model code at bytes 2-3, and the port's low 8
            // bits at byte 4. Bytes 5-7 stay zero, and blocks start at 8, where getCfg begins
            // parsing.
            dlen = iver.getnVerUI();
            iCmd.val2buf(buf, 0, 1, dlen);
            dlen = iver.getnVerDrv();
            iCmd.val2buf(buf, 1, 1, dlen);
            dlen = (uint)(portNo & 255);
            iCmd.val2buf(buf, 4, 1, dlen);
            dlen = iCV.index2mid(drv_xh.SelectedIndex);
            iCmd.val2buf(buf, 2, 2, dlen);
            index = 8;
            // set_para and set_ratio are exclusive; set_ratio is written only when the
            // base-parameter job is not allowed. Each writer appends at index and advances it.
            if (this.ipart.check_jobs(8796093022208uL))       // 基本参数
            {
                set_para(portNo, buf, ref index);
            }
            else if (ipart.check_jobs(4398046511104uL))     // 调光信号比例系数
            {
                set_ratio(portNo, buf, ref index);
            }
            // All seven correction blocks are written on every save. The Io, Vo, Vi and 0-10V
            // blocks use 0x0a, as bt_jiaou_set_Click does.
            this.iir2k.adjust(portNo, buf, ref index);          // Pi2K修正系数
            this.ikpi.adjust(portNo, buf, ref index);           // Pi修正系数
            this.ikpf.adjust(portNo, buf, ref index);           // 频率修正系数
            this.ikio.adjust(0x0a, portNo, buf, ref index);     // Io修正系数
            this.ikvo.adjust(0x0a, portNo, buf, ref index);     // Vo修正系数
            this.ikvi.adjust(0x0a, portNo, buf, ref index);     // Vi修正系数
            this.ik10v.adjust(0x0a, portNo, buf, ref index);    // 0-10V修正系数
            if (this.ipart.check_jobs(70368744177664uL) && hasTimingDim())       // 双精度定时
            {
                set_timingdim(portNo, buf, ref index);
            }
            // On drivers at version 0x22 or later, a feature block is saved only when its box is
            // checked; older drivers always get it when the job mask allows. This matches getCfg
            // clearing the boxes before parsing.
            if (this.ipart.check_jobs(562949953421312uL) && (this.blac.Checked || !this.iver.highVerDrv(0x22)))  // L-A曲线
            {
                set_lac(portNo, buf, ref index);
            }
            if (this.ipart.check_jobs(17592186044416uL) && (this.botpd.Checked || !this.iver.highVerDrv(0x22)))   // OTP
            {
                set_otp(portNo, buf, ref index);
            }
            if (this.ipart.check_jobs(35184372088832uL) && (this.botpl.Checked || !this.iver.highVerDrv(0x22)))   // NTC
            {
                set_ntc(portNo, buf, ref index);
            }
            this.writeNFC(portNo, buf, ref index);
            // Exactly index bytes are written, so the file length is the header plus every
            // appended block.
            fStream.Write(buf, 0, index);
        }

        //kpi
        private void kpi_set_Click(object sender, System.EventArgs e)
        {
            // pi2po prepares the Pi values before setPo2K sends them with a null buffer and the
            // form's offset field.
            int portNo = getPortNo();
            if (!hasDriver(portNo))
            {
                return;
            }
            ikpi.pi2po();
            this.ikpi.setPo2K(portNo, null, ref offset);
        }
        private void kpi_read_Click(object sender, System.EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo))
            {
                return;
            }
            // Reads the Pi coefficients back with subcommand 25.
            iCmd.read_cmd(162, 25, portNo);
        }

        private void porx_Click(int val)
        {
            int portNo = getPortNo();
            // Unlike the other step handlers, this one uses the two-argument hasDriver with false.
            // It starts timer4 after sending the Pi step.
            if (!hasDriver(portNo, false))
            {
                return;
            }
            ikpi.adjPi(val, getPortNo());
            timer4.Enabled = true;
        }

        private void bt_por10_Click(object sender, System.EventArgs e)
        {
            // The Pi step buttons pass their own number (bt_por10 sends 10 and bt_por1 sends 1),
            // not n - 1 as the Vo, Io and 0-10V buttons do.
            porx_Click(0x0a);
        }

        private void bt_por9_Click(object sender, System.EventArgs e)
        {
            porx_Click(9);
        }

        private void bt_por8_Click(object sender, System.EventArgs e)
        {
            porx_Click(8);
        }

        private void bt_por7_Click(object sender, System.EventArgs e)
        {
            porx_Click(7);
        }

        private void bt_por6_Click(object sender, System.EventArgs e)
        {
            porx_Click(6);
        }

        private void bt_por5_Click(object sender, System.EventArgs e)
        {
            porx_Click(5);
        }

        private void bt_por4_Click(object sender, System.EventArgs e)
        {
            porx_Click(4);
        }

        private void bt_por3_Click(object sender, System.EventArgs e)
        {
            porx_Click(3);
        }

        private void bt_por2_Click(object sender, System.EventArgs e)
        {
            porx_Click(2);
        }

        private void bt_por1_Click(object sender, System.EventArgs e)
        {
            porx_Click(1);
        }

        private void Pi10_TextChanged(object sender, System.EventArgs e)
        {
            // kpi_set stays enabled only while ikpi.check_pi() holds, and it is re-evaluated on
            // each Pi10 text change.
            this.kpi_set.Enabled = ikpi.check_pi();
        }
    }
}
