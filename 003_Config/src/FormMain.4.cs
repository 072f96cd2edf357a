/*
 * Event handlers and helpers of the main configuration form, which talk to a lighting driver over
 * a DALI, NFC or serial port picked in comboBox1. Most handlers first turn the combo text into a
 * port number with getPortNo and gate on hasDriver. They then either ask iCmd for a parameter
 * group with read_cmd(162, n, port) or call a set_* routine. read_tabc picks n from the selected
 * tab. Current, ratio and power limits come from iCV's model data and are kept in range by linked
 * controls. timer6 polls iATEs for station commands, runATECmd carries them out, and doATEAck
 * sends the comma-separated replies.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Windows.Forms;

namespace Config
{
    public partial class FormMain : Form
    {

/// <summary>
/// Reads the data shown on the currently selected tab page. Unless mode is 32, the general group 1
/// is read first. The selected page's Name then picks the extra groups. Some pages need
/// iver.highVerDrv to pass, and some groups also need ipart.check_jobs to pass. A page name not
/// listed here gets only the general read.
/// </summary>
private void read_tabc(int mode, int port)
        {
            // A mode of 32 skips the general read, so only the tab-specific groups are requested.
            if (mode != 32)
            {
                iCmd.read_cmd(162, 1, port);
            }

            if ("tp_NB".Equals(tabControl1.TabPages[tabControl1.SelectedIndex].Name))
            {
                Read_param(port);
            }
            else if ("tp_dali".Equals(tabControl1.TabPages[tabControl1.SelectedIndex].Name))
            {
                iCmd.get_dali_dim(port);
            }
            else if ("tp_dimming".Equals(tabControl1.TabPages[tabControl1.SelectedIndex].Name))
            {
                iCmd.read_cmd(162, 8, port);
            }
            else if ("tp_timing".Equals(tabControl1.TabPages[tabControl1.SelectedIndex].Name))
            {
                iCmd.read_cmd(162, 9, port);
            }
            else if ("tp_lac".Equals(tabControl1.TabPages[tabControl1.SelectedIndex].Name))
            {
                iCmd.read_cmd(162, 10, port);
            }
            else if ("tp_otp".Equals(tabControl1.TabPages[tabControl1.SelectedIndex].Name))
            {
                // The OTP page reads groups 11 and 12 only for drivers that pass highVerDrv(18);
                // older drivers get nothing extra.
                if (iver.highVerDrv(18))
                {
                    iCmd.read_cmd(162, 11, port);
                    iCmd.read_cmd(162, 12, port);
                }
            }
            else if ("tp_ntc".Equals(tabControl1.TabPages[tabControl1.SelectedIndex].Name))
            {
                if (iver.highVerDrv(18))
                {
                    // The NTC page reads group 22 and then group 13. Group 22 is the same group
                    // bt_ntcRead_Click requests.
                    iCmd.read_cmd(162, 22, port);
                    iCmd.read_cmd(162, 13, port);
                }
            }
            else if ("tp_adjVolt".Equals(tabControl1.TabPages[tabControl1.SelectedIndex].Name))
            {
                // Voltage calibration needs highVerDrv(18), and each of its two groups is further
                // gated by its own check_jobs value.
                if (iver.highVerDrv(18))
                {
                    if (ipart.check_jobs(1125899906842624ul))
                    {
                        iCmd.read_cmd(162, 2, port);
                    }
                    if (ipart.check_jobs(2251799813685248ul))
                    {
                        iCmd.read_cmd(162, 7, port);
                    }
                }
            }
            else if ("tp_adjTemp".Equals(tabControl1.TabPages[tabControl1.SelectedIndex].Name))
            {
                // Temperature calibration has no version gate; only check_jobs decides whether
                // groups 4 and 6 are read.
                if (ipart.check_jobs(9007199254740992ul))
                {
                    iCmd.read_cmd(162, 4, port);
                }
                if (ipart.check_jobs(18014398509481984ul))
                {
                    iCmd.read_cmd(162, 6, port);
                }
            }
            else if ("tp_adjCurrent".Equals(tabControl1.TabPages[tabControl1.SelectedIndex].Name))
            {
                if (iver.highVerDrv(17))
                {
                    // For current calibration, group 20 is read whenever highVerDrv(17) passes.
                    // Group 3 is added only when its job check also passes.
                    iCmd.read_cmd(162, 20, port);
                    if (ipart.check_jobs(4503599627370496ul))
                    {
                        iCmd.read_cmd(162, 3, port);
                    }
                }
            }
            else if ("tp_adjPower".Equals(tabControl1.TabPages[tabControl1.SelectedIndex].Name))
            {
                if (ipart.check_jobs(36028797018963968ul))
                {
                    iCmd.read_cmd(162, 25, port);
                }
            }
        }

/// <summary>
/// Handles a change on the DALI scroll bar. It returns early unless a driver answers on the port
/// and the dimming type has bit value 4 set. It then updates idali, redraws the DALI chart and
/// redraws the power chart from iCV.
/// </summary>
private void vsbDaliChanged(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            if (!(isDimtype(getDimtype(), 4u)))
            {
                return;
            }
            idali.vsbChanged();
            idali.draw(tabControl1, chart_dali, "tp_dali");
            iCV.draw(chart_power);
        }

private void button_set_jiao_t_Click(object sender, EventArgs e)
        {
            set_jiao_td(getPortNo());
        }

/// <summary>
/// Extracts the port number from comboBox1's text by removing whichever port key it contains and
/// parsing the rest. For example, the serial key followed by "3" gives 3. The DALI key is tested
/// first, then NFC, then serial. If no key matches, or the rest does not parse as an integer, the
/// result is 0 because the exception is swallowed.
/// </summary>
private int getPortNo()
        {
            int portNo = 0;
            try
            {
                if (comboBox1.Text.Contains(MyStr.daliPortKey))
                {
                    string portKey = this.comboBox1.Text.Replace(MyStr.daliPortKey, "");
                    portNo = int.Parse(portKey);
                }
                else if (comboBox1.Text.Contains(MyStr.nfcPortKey))
                {
                    string portKey = this.comboBox1.Text.Replace(MyStr.nfcPortKey, "");
                    portNo = int.Parse(portKey);
                }
                else if (comboBox1.Text.Contains(MyStr.serialPortKey))
                {
                    string portKey = this.comboBox1.Text.Replace(MyStr.serialPortKey, "");
                    portNo = int.Parse(portKey);
                }
            }
            catch (Exception)
            {
            }
            return portNo;
        }

private void button_set_jiao_t2_Click(object sender, EventArgs e)
        {
            set_jiao_tl(getPortNo());
        }

/// <summary>
/// Pushes the model's maximum output voltage (narrowed through MyUtil.ToUInt16) and maximum output
/// current into MyFloat.setUvi. drv_xh_SelectedIndexChanged calls this after each model change.
/// </summary>
public void init_Uvi()
        {
            uint Uv = MyUtil.ToUInt16(iCV.getMaxVo());
            uint Ui = Convert.ToUInt32(iCV.getMaxIo());
            MyFloat.setUvi(Uv, Ui);
        }

/// <summary>
/// Returns true for any port not found in lport under the DALI key, so NFC and serial ports pass
/// without a bus check. For a listed DALI port, it returns iCmd.hasDriver's answer and shows a
/// bus-check message when that answer is false.
/// </summary>
private bool hasDriver(int port)
        {
            bool bret = true;
            if (MyPort.CheckFind(lport, MyStr.daliPortKey + port))
            {
                bret = iCmd.hasDriver(port);
                if (!bret)
                {
                    showMsg(comboBox1.Text + " : " + MfRs.GetString("Check_dali_bus"));
                }
            }
            return bret;
        }

/// <summary>
/// Works like hasDriver(port), but a port that is not a DALI port returns bcheckDali instead of
/// true. With false, as test_ir2k_Click passes, commands go out only on a DALI port whose driver
/// answers.
/// </summary>
private bool hasDriver(int port, bool bcheckDali)
        {
            bool bret = bcheckDali;
            if (MyPort.CheckFind(lport, MyStr.daliPortKey + port))
            {
                bret = iCmd.hasDriver(port);
                if (!bret)
                {
                    showMsg(comboBox1.Text + " : " + MfRs.GetString("Check_dali_bus"));
                }
            }
            return bret;
        }

private void button_read_jiao_10v_Click(object sender, EventArgs e)
        {
            iCmd.read_cmd(162, 7, getPortNo());
        }

private void button_read_jiao_t_Click(object sender, EventArgs e)
        {
            iCmd.read_cmd(162, 4, getPortNo());
        }

private void button_read_jiao_t2_Click(object sender, EventArgs e)
        {
            iCmd.read_cmd(162, 6, getPortNo());
        }

/// <summary>
/// The signal dimming write runs only when the check_jobs value allows it; unlike most writes here,
/// no hasDriver check is made first.
/// </summary>
private void wrSignalDim_Click(object sender, EventArgs e)
        {
            if (ipart.check_jobs(140737488355328ul))
            {
                set_signaldim(getPortNo());
            }
        }

private void rdSignalDim_Click(object sender, EventArgs e)
        {
            iCmd.read_cmd(162, 8, getPortNo());
        }

private void rdTimingDim_Click(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            iCmd.read_cmd(162, 9, portNo);
        }

/// <summary>
/// The job check comes before hasDriver, so the bus-check message can appear only when the job is
/// allowed. The shared offset field is passed by reference to set_timingdim.
/// </summary>
void wrTimingDimClick(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (ipart.check_jobs(70368744177664ul))
            {
                if (!hasDriver(portNo)) return;
                set_timingdim(portNo, null, ref offset);
            }
        }

private void rdLac_Click(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            iCmd.read_cmd(162, 10, portNo);
        }

/// <summary>
/// Here hasDriver runs before the job check, which is the reverse of wrTimingDimClick, so the bus
/// message can appear even when the write is not allowed.
/// </summary>
private void wrLac_Click(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            if (ipart.check_jobs(562949953421312ul))
            {
                set_lac(portNo, null, ref offset);
            }
        }

private void rdDrvOtpInfo_Click(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            iCmd.read_cmd(162, 12, portNo);
        }

private void rdLampsOtpInfo_Click(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            iCmd.read_cmd(162, 13, portNo);
        }

private void default_lac_Cliack(object sender, EventArgs e)
        {
            iLac.setdefault();
        }

/// <summary>
/// Validates the field when focus leaves it. Text that fails to convert is reported and reset to
/// 25. In that case fr stays 0 and passes the 0..100 range test, so the reset text is kept. Numbers
/// outside 0..100 are also reset to 25.
/// </summary>
private void textBox_jiao_tr_Leave(object sender, EventArgs e)
        {
            double fr = 0;
            try
            {
                fr = Convert.ToDouble(jiao_tr.Text);
            }
            catch (Exception ex)
            {
                showMsg(ex.Message);
                jiao_tr.Text = "25";
            }

            if ((fr < 0) || (fr > 100))
            {
                jiao_tr.Text = "25";
            }
        }
private void textBox_jiao_tr2_Leave(object sender, EventArgs e)
        {
            double fr = 0;
            try
            {
                fr = Convert.ToDouble(jiao_tr2.Text);
            }
            catch (Exception ex)
            {
                showMsg(ex.Message);
                jiao_tr2.Text = "25";
            }

            if ((fr < 0) || (fr > 100))
            {
                jiao_tr2.Text = "25";
            }
        }



/// <summary>
/// Same pattern as the 0..100 fields, but the range is 0..1000000 and the fallback text is 100000.
/// </summary>
private void textBox_jiao_rtr_Leave(object sender, EventArgs e)
        {
            double fr = 0;
            try
            {
                fr = Convert.ToDouble(jiao_rtr.Text);
            }
            catch (Exception ex)
            {
                showMsg(ex.Message);
                jiao_rtr.Text = "100000";
            }

            if ((fr < 0) || (fr > 1000000))
            {
                jiao_rtr.Text = "100000";
            }
        }
private void textBox_jiao_rtr2_Leave(object sender, EventArgs e)
        {
            double fr = 0;
            try
            {
                fr = Convert.ToDouble(jiao_rtr2.Text);
            }
            catch (Exception ex)
            {
                showMsg(ex.Message);
                jiao_rtr2.Text = "100000";
            }

            if ((fr < 0) || (fr > 1000000))
            {
                jiao_rtr2.Text = "100000";
            }
        }

/// <summary>
/// Redraws the DALI chart after the dimming value text changes, under the same driver and
/// dim-type-bit-4 gates as the scroll bar. Exceptions from idali are swallowed, so text that cannot
/// be used yet causes no error and no redraw.
/// </summary>
private void dimDaliVal_TextChanged(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            if (!(isDimtype(getDimtype(), 4u)))
            {
                return;
            }
            try
            {
                idali.dimValChanged();
                idali.draw(tabControl1, chart_dali, "tp_dali");
            }
            catch (Exception)
            {
            }
        }

/// <summary>
/// Each timing editor updates its own segment in iTiming (the mn value here, segments 1..7 below).
/// It then calls tabc_Selected so the timing view is refreshed from the new data.
/// </summary>
private void OnChangedmn(object sender, EventArgs e)
        {
            iTiming.update_dtmn();
            tabc_Selected(sender, e);
        }

        private void OnChangedT1(object sender, EventArgs e)
        {
            iTiming.update_dtx(1);
            tabc_Selected(sender, e);
        }

        private void OnChangedT2(object sender, EventArgs e)
        {
            iTiming.update_dtx(2);
            tabc_Selected(sender, e);
        }

        private void OnChangedT3(object sender, EventArgs e)
        {
            iTiming.update_dtx(3);
            tabc_Selected(sender, e);
        }

        private void OnChangedT4(object sender, EventArgs e)
        {
            iTiming.update_dtx(4);
            tabc_Selected(sender, e);
        }

        private void OnChangedT5(object sender, EventArgs e)
        {
            iTiming.update_dtx(5);
            tabc_Selected(sender, e);
        }

        private void OnChangedT6(object sender, EventArgs e)
        {
            iTiming.update_dtx(6);
            tabc_Selected(sender, e);
        }

        private void OnChangedT7(object sender, EventArgs e)
        {
            iTiming.update_dtx(7);
            tabc_Selected(sender, e);
        }

/// <summary>
/// Shows or hides the midnight and reference-day controls by comparing the selected item with
/// localized strings. Timing mode hides all five. Virtual midnight shows all five. Self adaption
/// hides only the midnight pair. An item matching none of the three leaves visibility unchanged.
/// The timing chart is redrawn in every case.
/// </summary>
private void onChangedTimType(object sender, EventArgs e)
        {
            String s = (String)TimType.SelectedItem;
            if (s.Equals(MfRs.GetString("Timming")))
            {
                label122.Hide();
                midnight.Hide();
                label105.Hide();
                refDays.Hide();
                label125.Hide();
            }
            else if (s.Equals(MfRs.GetString("Virtual_Midnight")))
            {
                label122.Show();
                midnight.Show();
                label105.Show();
                refDays.Show();
                label125.Show();
            }
            else if (s.Equals(MfRs.GetString("Self_Adaption")))
            {
                label122.Hide();
                midnight.Hide();
                label105.Show();
                refDays.Show();
                label125.Show();
            }
            iTiming.draw(tabControl1, chart_timing, "tp_timing");
        }

private void bt_max_Click(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            if (!(isDimtype(getDimtype(), 4u)))
            {
                return;
            }
            outMax();
        }

/// <summary>
/// Sets every DALI level to 254 and redraws. runATECmd reuses this for the station's "100" output
/// request.
/// </summary>
private void outMax()
        {
            idali.set_vals(254);
            idali.draw(tabControl1, chart_dali, "tp_dali");
        }
/// <summary>
/// Returns true only when every bit of p2 is set in p1. For example, p1 = 5 and p2 = 4 gives true,
/// while p1 = 3 and p2 = 4 gives false. Callers pass 4 to test the DALI dimming type.
/// </summary>
private bool isDimtype(uint p1, uint p2)
        {
            if ((p1 & p2) == p2)
            {
                return true;
            }
            return false;
        }

private void bt_centre_Click(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            if (!(isDimtype(getDimtype(), 4u)))
            {
                return;
            }
            outCentre();
        }

/// <summary>
/// The middle level depends on the dimming curve: index 1 uses 127, and any other index uses 229.
/// </summary>
private void outCentre()
        {
            idali.set_vals((byte)((this.dimCurve.SelectedIndex == 1) ? 127 : 229));
            idali.draw(tabControl1, chart_dali, "tp_dali");
        }

private void bt_min_Click(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            if (!(isDimtype(getDimtype(), 4u)))
            {
                return;
            }
            outMin();
        }

private void outMin()
        {
            idali.set_vals(1);
            idali.draw(tabControl1, chart_dali, "tp_dali");
        }

private void bt_off_Click(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            if (!(isDimtype(getDimtype(), 4u)))
            {
                return;
            }
            outOff();
        }

        private void outOff()
        {
            idali.set_vals(0);
            idali.draw(tabControl1, chart_dali, "tp_dali");
        }

/// <summary>
/// Polls iATEs each tick. ParseMsg fills para by reference and returns a command code, and only a
/// positive code is dispatched. Nothing happens before iATEs exists. Exceptions are swallowed, so a
/// bad message does not stop the timer.
/// </summary>
private void timer6_Tick(object sender, EventArgs e)
        {
            
            int cmd = 0;
            int[] para = new int[8];

            if (null == iATEs) return;
            try
            {
                cmd = iATEs.ParseMsg(ref para);
                if (cmd > 0)
                {
                    runATECmd(cmd, para);
                }
            }
            catch (Exception)
            {
            }
        }

/// <summary>
/// Carries out one station command. In every case, para[0] is the port number. For a code with no
/// case, nothing is done and no reply is sent.
/// </summary>
private void runATECmd(int cmd, int[] para)
        {
            switch (cmd)
            {
                case 16:
                    // Code 16 writes all parameters to the port directly. It skips the
                    // combo-selection check that button_set_para_Click makes.
                    setAll(para[0]);
                    break;
                case 2:
                    {
                        String keycmd = para[0] + ",adjIm,";
                        // The station numbers channels from 1, so para[1] = 1..10 becomes ch =
                        // 0..9. For example, para[1] = 0 or 11 fails the range test and gets an
                        // "ER" reply. Success is acknowledged later through doATEAck tag 15.
                        int ch = para[1]-1;
                        if (ch < 10 && ch > -1)
                        {
                            ikio.adjust((uint)ch, para[0], null, ref offset);
                        }
                        else { 
                            string  ret=keycmd+"ER,";
                            iATEs.send(ret);
                        } 
                    }
                    break;
                case 4:
                    {
                        String keycmd = para[0] + ",adjVm,";
                        // Voltage calibration uses the same 1-based channel rule as the current
                        // case; its "OK" comes from doATEAck tag 16.
                        int ch = para[1]-1;
                        if (ch < 10 && ch > -1)
                        {
                            ikvo.adjust((uint)ch, para[0], null, ref offset);
                        }
                        else { 
                            string  ret=keycmd+"ER,";
                            iATEs.send(ret);
                        } 
                    }
                    break;
                case 8:
                    {
                        string keycmd, ret;
                        UInt32 val;
                        keycmd = para[0] + ",adjPwm,";
                        int ch = para[1];
                        int p2 = para[2];
                        // The p2 value selects the action. A p2 of 0 sends a test current of
                        // ch*100, or 50 when ch is 0, so ch = 3 sends 300. These are the same
                        // values the bt_test buttons send. A positive p2 writes into box ch of
                        // lpr2i, where ch must be 0..10. A p2 of -1 runs the ir2p calculation and
                        // writes it. Values below -1 do nothing.
                        if (0 == p2)
                        {
                            val = (UInt32)(ch == 0 ? 50 : (ch * 100));
                            iir2k.setTestiCmd(14, val, para[0]);
                        }
                        else if (p2 > 0)
                        {
                            if ((ch > -1) && (ch < 11))
                            {
                                // lpr2i holds the boxes for the eleven test points, indexed 0..10
                                // to match ch. A value is written without sending anything to the
                                // driver.
                                TextBox tb = (TextBox)lpr2i[ch];
                                tb.Text = Convert.ToString(p2);
                                ret = keycmd + "OK,";
                                iATEs.send(ret);
                            }
                            else { 
                                ret = keycmd + "ER,";
                                iATEs.send(ret);
                            } 
                        }
                        else if (-1 == p2)
                        {
                            iir2k.ir2p();
                            iir2k.setir2p(para[0], null, ref offset);
                        }
                    }
                    break;
                case 32:
                    {   String keycmd, ret;
                        // Output requests map p1 = 100, 50, 1 and 0 to max, centre, min and off.
                        // Each then calls idali.dim_out on the port and replies "OK". Any other p1
                        // value is ignored and gets no reply.
                        keycmd = para[0] + ",out,";
                        int p1 = para[1];
                        if (p1 == 100)
                        {
                            outMax();
                            idali.dim_out(para[0]);
                            ret = keycmd + "OK,";
                            iATEs.send(ret);
                        }
                        else if (p1 == 50)
                        {
                            outCentre();
                            idali.dim_out(para[0]);
                            ret = keycmd + "OK,";
                            iATEs.send(ret);
                        }
                        else if (p1 == 1)
                        {
                            outMin();
                            idali.dim_out(para[0]);
                            ret = keycmd + "OK,";
                            iATEs.send(ret);
                        }
                        else if (p1 == 0)
                        {
                            outOff();
                            idali.dim_out(para[0]);
                            ret = keycmd + "OK,";
                            iATEs.send(ret);
                        }
                    }
                    break;
                case 64:
                    iCmd.read_cmd(162, 1, para[0]);
                    break;
                case 128:
                    // In code 128, para[1] carries the mode and para[0] the port; the
                    // acknowledgement is sent by doATEAck tag 12.
                    iCmd.setMode(para[1], para[0]);
                    break;
                case 256:
                    {
                        UInt32 val = (UInt32)para[1];
                        iir2k.setTestiCmd(14, val, para[0]);
                    }
                    break;
                default:
                    break;
            }
        }
/// <summary>
/// Sends the station's reply after a driver operation finishes. tag picks the command name. A reply
/// is sent only when iATEs.hasStr finds the key "port,name,". A tag of 0, or no iATEs object, sends
/// nothing.
/// </summary>
private void doATEAck(int tag, int port)
        {
            if (0 == tag) return;
            if (null == iATEs) return;
            String keycmd;
            int maxIo, maxI, mnI;
            string s;
            if (3 == tag)
            {
                // readPara returns "port,readPara,maxI,mnI,firmware,mode,". maxI is maxIo ×
                // maxRio1 / 1000 and mnI is maxIo × rmin / 100. For example, maxIo 700, maxRio1
                // 500 and rmin 10 give 350 and 70. The mode field is 0 when label_mode shows the
                // user-mode text, otherwise 1.
                keycmd = (port + ",readPara,");
                if (iATEs.hasStr(keycmd))
                {
                    maxIo = Convert.ToInt32(iCV.getMaxIo());
                    maxI = (int)((((decimal)maxIo) * this.maxRio1.Value) / 1000);
                    mnI = (int)((((decimal)maxIo) * this.rmin.Value) / 100);
                    s = keycmd;
                    s = s + Convert.ToString(maxI) + ",";
                    s = s + Convert.ToString(mnI) + ",";
                    s = s + this.fwversion.Text + ",";
                    s = s + ((this.label_mode.Text.Equals(MfRs.GetString("bt_user.Text")))?0:1)+",";
                    iATEs.send(s);
                }
            }
            else if (21 == tag)
            {
                keycmd = port + ",setPara,";
                if (iATEs.hasStr(keycmd))
                {
                    s = keycmd + "OK,";
                    iATEs.send(s);
                }
            }
            else if (15 == tag)
            {
                keycmd = port + ",adjIm,";
                if (iATEs.hasStr(keycmd))
                {
                    s = keycmd + "OK,";
                    iATEs.send(s);
                }
            }
            else if (16 == tag)
            {
                keycmd = port + ",adjVm,";
                if (iATEs.hasStr(keycmd))
                {
                    s = keycmd + "OK,";
                    iATEs.send(s);
                }
            }
            else if (17 == tag)
            {
                keycmd = port + ",adjPwm,";
                if (iATEs.hasStr(keycmd))
                {
                    s = keycmd + "OK,";
                    iATEs.send(s);
                }
            }
            else if (12 == tag)
            {
                keycmd = port + ",setMode,";
                if (iATEs.hasStr(keycmd))
                {
                    s = keycmd + "OK,";
                    iATEs.send(s);
                }
            }
        }

        /// <summary>
        /// Switches the driver to the modPriority mode. label_mode is updated before the command is
        /// sent, and doATEAck and bt_lang_Click read that label later. Only the opposite mode
        /// button stays enabled afterwards.
        /// </summary>
        private void bt_moso_Click(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            label_mode.Text = MfRs.GetString("bt_moso.Text");
            iCmd.set_reset_data(GetMode(ifmc.modPriority), portNo);
            bt_moso.Enabled = false;
            bt_user.Enabled = true;
        }

        private void bt_user_Click(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            label_mode.Text = MfRs.GetString("bt_user.Text");
            iCmd.set_reset_data(GetMode(ifmc.modProgram), portNo);
            bt_moso.Enabled = true;
            bt_user.Enabled = false;
        }
        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        private int GetMode(int p)
        {
            return p;
        }

        /// <summary>
        /// The fade time is sent only when the combo shows a DALI port. The control's value is cast
        /// to a byte first.
        /// </summary>
        private void fadetime_ValueChanged(object sender, EventArgs e)
        {
            if (comboBox1.Text.Contains(MyStr.daliPortKey))
            {
                iCmd.setFadeTime((byte)this.fadetime.Value, getPortNo());
            }
        }

/// <summary>
/// Switches the interface language from the caption on bt_lang. A caption that matches none of the
/// three leaves gapp unchanged. The user or manufacturer mode and the three combo selections are
/// captured first. After init_jobs reloads the texts, the label and selections are put back and the
/// port and model handlers are re-run. The choice is saved through MyUtil.setPart only when
/// ipart.bulang is set and the stored language differs.
/// </summary>
private void bt_lang_Click(object sender, EventArgs e)
        {
            bool Isuser =this.label_mode.Text.Equals(MfRs.GetString("bt_user.Text"));
            if (this.bt_lang.Text.Equals("中文"))
            {
                gapp = "win_zh_CN";
            }
            else if (this.bt_lang.Text.Equals("English"))
            {
                gapp = "win_en_US";
            }
            else if (this.bt_lang.Text.Equals("Spanish"))
            {
                gapp = "win_es_ES";
            }
            int sel_dimCurve = dimCurve.SelectedIndex;
            int sel_dimtype=dimtype.SelectedIndex;
            int sel_TimType = TimType.SelectedIndex;
            init_jobs(gapp);
            this.label_mode.Text = Isuser? MfRs.GetString("bt_user.Text"): MfRs.GetString("bt_moso.Text");
            this.comboBox1_SelectedIndexChanged(sender, e);
            this.drv_xh_SelectedIndexChanged(sender, e);
            this.dimCurve.SelectedIndex = sel_dimCurve;
            this.dimtype.SelectedIndex = sel_dimtype;
            this.TimType.SelectedIndex = sel_TimType;
            if (ipart.bulang && !ipart.gapp.Equals(gapp))
            {
                ipart.gapp = gapp;
                MyUtil.setPart(ipart);
            }
        }

/// <summary>
/// Closes every port, resets the scan counters and the port-list rebuild flag, then enables timer3.
/// </summary>
private void bt_scanport_Click(object sender, EventArgs e)
        {
            closePorts("");
            maxnp = 0;
            binitUpdatePort = true;
            scanSta = 0;
            timer3.Enabled = true;
        }

		private void button_connect_Click(object sender, EventArgs e)
		{
            bt_connect_click(this.comboBox1.Text);
        }

        /// <summary>
        /// Opens or closes the port named by key. If key differs from the combo text,
        /// cb1_indexChanged(key) runs first. The open branch runs only when the button caption
        /// contains the localized "Connect" text and key is not empty; in any other case, including
        /// an empty key, the close branch runs. Errors are shown as a message.
        /// </summary>
        private void bt_connect_click(String key)
        {
            if (!key.Equals(this.comboBox1.Text))
            {
                this.cb1_indexChanged(key);
            }
            try
			{
				if (this.button_connect.Text.Contains(MfRs.GetString("Connect")) && key != "")
				{
                        // The port is marked open in lport before the device is opened. Each
                        // device list is searched for the first entry whose portName equals key.
                        MyPort.setbopen(lport, key, true);
                        if (key.Contains(MyStr.nfcPortKey))
                        {
                            foreach (PortNfc nfcport in lnfc)
                            {
                                PortNfc port = (PortNfc)nfcport;
                                if (port.portName.Equals(key))
                                {
                                    port.OpenDev(key);
                                    break;
                                }
                            }
                        }
                        if (key.Contains(MyStr.daliPortKey))
                        {
                            foreach (PortDali daliport in ldali)
                            {
                                PortDali port = (PortDali)daliport;
                                if (port.portName.Equals(key))
                                {
                                    port.Open(key);
                                    break;
                                }
                            }
                        }
                        if (key.Contains(MyStr.serialPortKey))
                        {
                            foreach (PortCom comport in lcom)
                            {
                                PortCom port = (PortCom)comport;
                                if (port.portName.Equals(key))
                                {
                                    port.StartScan(port.portNo, port.name);
                                    break;
                                }
                            }
                        }
				}
				else
				{
                        // On close, the port is marked neither open nor found, and the button text
                        // goes back to "Connect" before the matching device is closed.
                        MyPort.setbopen(lport, key, false);
                        MyPort.setbfind(lport, key, false);
                        this.button_connect.Text = MfRs.GetString("Connect");
                        if (key.Contains(MyStr.nfcPortKey))
                        {
                            foreach (PortNfc nfcport in lnfc)
                            {
                                PortNfc port = (PortNfc)nfcport;
                                if (port.portName.Equals(key))
                                {
                                    port.CloseDev();
                                    break;
                                }
                            }
                        }
                        if (key.Contains(MyStr.daliPortKey))
                        {
                            foreach (PortDali daliport in ldali)
                            {
                                PortDali port = (PortDali)daliport;
                                if (port.portName.Equals(key))
                                {
                                    port.ClosePort();
                                    break;
                                }
                            }
                        }
                        if (key.Contains(MyStr.serialPortKey))
                        {
                            foreach (PortCom comport in lcom)
                            {
                                PortCom port = (PortCom)comport;
                                if (port.portName.Equals(key))
                                {
                                    port.ClosePort();
                                    break;
                                }
                            }
                        }
				}
			}
			catch (Exception ex)
			{
				showMsg(ex.Message);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Rebuilds the form for the newly selected driver model. It refreshes the model tooltip
		/// and re-derives the current ratios and minimum. It enables or caps the power limit,
		/// re-initializes the calibration helpers, gives empty combos a default of index 0, and
		/// shows only the readouts the model and job settings support.
		/// </summary>
		private void drv_xh_SelectedIndexChanged(object sender, EventArgs e)
		{
            uint mid = iCV.index2mid(this.drv_xh.SelectedIndex);
            this.toolTip1.SetToolTip(this.drv_xh, MfRs.GetString("tip_drv_xh") + mid);
            this.updateRatio(sender, e);
            this.rmax_ValueChanged(sender, e);
            this.rmin.Value = (decimal)iCV.getRmin();
            // When iCV.check_mvc holds, a power limit above the rated power is pulled down to
            // rated × maxRio1 / 1000; rated 40 with maxRio1 500 gives 20. Otherwise the rated
            // power becomes the new maximum.
            if (iCV.check_mvc())
            {
                if (ipart.check_jobs(4398046511104ul))
                {
                    cb_adp.Enabled = true;
                    maxPo1.Enabled = true;
                }
                uint Prated = iCV.getPrated();
                if (maxPo1.Value > Prated)
                {
                    decimal setValue = ((decimal)(Prated * maxRio1.Value)) / 1000;
                    setMaxPower(setValue);
                }
                else {
                    maxPo1.Maximum = Prated;
                }
            }
            else
            {
                this.cb_adp.Enabled = false;
                this.maxPo1.Enabled = false;
            }
            int max_Pow = iCV.getMaxPi();
            this.maxPi.Text = Convert.ToString(max_Pow);
            iCV.md2ui();
            init_Uvi();
            ik10v.init();
            ikio.init();
            iir2k.init();
            ikpi.init();
            ikpf.init();
			// The voltage-input and voltage-output set buttons are enabled by whatever their
			// helpers' init returns.
			bt_adjVinSet.Enabled=ikvi.init();
			bt_jiaou_set.Enabled = ikvo.init();
            if (dimtype.SelectedIndex == -1)
            {
                dimtype.SelectedIndex = 0;
            }
            if (dimCurve.SelectedIndex == -1)
            {
                dimCurve.SelectedIndex = 0;
            }
            update_bt_dswup();
            iCV.updateDBXW(ref tb_dsn);
            if (iCV.hasIoM())
            {
                lb_outCurrent.Visible = true;
                outCurrent.Visible = true;
                label120.Visible = true;
            }
            else
            {
                lb_outCurrent.Visible = false;
                outCurrent.Visible = false;
                label120.Visible = false;
            }
            if (iCV.hasVoM())
            {
                lb_outVolts.Visible = true;
                outVolts.Visible = true;
                label121.Visible = true;
            }
            else
            {
                lb_outVolts.Visible = false;
                outVolts.Visible = false;
                label121.Visible = false;
            }
            if (iCV.hasPiM())
            {
                lb_inPower.Visible = true;
                inPower.Visible = true;
                label86.Visible = true;
            }
            else
            {
                lb_inPower.Visible = false;
                inPower.Visible = false;
                label86.Visible = false;
            }
            if (ipart.check_jobs(33554432ul))
            {
                lb_dsn.Visible = true;
                tb_dsn.Visible = true;
            }
            else
            {
                lb_dsn.Visible = false;
                tb_dsn.Visible = false;
            }
            if (ipart.check_jobs(144115188075855872ul))
            {
                lb_life.Visible = true;
                tb_life.Visible = true;
                label_khour.Visible = true;
                lb_adcdiv.Visible = true;
                tb_adcdiv.Visible = true;
                lb_ipwm.Visible = true;
                tb_ipwm.Visible = true;
            }
            else
            {
                lb_life.Visible = false;
                tb_life.Visible = false;
                label_khour.Visible = false;
                lb_adcdiv.Visible = false;
                tb_adcdiv.Visible = false;
                lb_ipwm.Visible = false;
                tb_ipwm.Visible = false;
            }
        }

        /// <summary>
        /// Widens maxPo1's Minimum or Maximum to take x before assigning it, so Value always stays
        /// within the bounds.
        /// </summary>
        private void setMaxPower(decimal x)
        {
            if(x>maxPo1.Maximum)maxPo1.Maximum = x;
            if(x<maxPo1.Minimum) maxPo1.Minimum = x;
            maxPo1.Value = x;
        }

/// <summary>
/// Clamps the absolute maximum current maxIo1 to the model maximum and derives the ratios from it.
/// maxRio1 is in thousandths and maxRioh1 in percent. For example, a model maximum of 700 and
/// maxIo1 350 give maxRio1 500 and maxRioh1 50. A model maximum of 0 skips the ratio update.
/// </summary>
private void max_current_ValueChanged(object sender, EventArgs e)
		{
            decimal setmaxIo = (decimal)MyUtil.ToUInt16(iCV.getMaxIo());
            if (setmaxIo <= maxIo1.Value)
            {
                maxIo1.Value = setmaxIo;
            }
            if (setmaxIo > 0)
            {
                decimal rioValue = (maxIo1.Value * 1000) / setmaxIo;
                this.maxRio1.Value = rioValue;
                this.maxRioh1.Value = rioValue / 10;
            }
		}

private void rmax_ValueChanged(object sender, EventArgs e)
        {
            uint setDimmingMaxOut= setMaxCurrent();
            this.updateRatio(sender, e);
        }

/// <summary>
/// Keeps maxRio1 (thousandths) at or above ten times rmin (percent), mirrors it into maxRioh1, and
/// sets maxIo1. For example, rmin 10 gives a floor of 100. A model maximum of 700 with maxRio1 500
/// gives maxIo1 350, which is returned truncated.
/// </summary>
private uint setMaxCurrent()
        {
            if (this.maxRio1.Value < this.rmin.Value * 10)
            {
                this.maxRio1.Value = this.rmin.Value * 10;
            }
            this.maxRioh1.Value = this.maxRio1.Value / 10;
            decimal setDimmingMaxOut = (((decimal)MyUtil.ToUInt16(iCV.getMaxIo())) * maxRio1.Value) / 1000;
            this.maxIo1.Value = setDimmingMaxOut;
            return (uint)setDimmingMaxOut;
        }

/// <summary>
/// Works like setMaxCurrent but starts from the percent control: maxRioh1 50 sets maxRio1 500 and
/// 350 mA for a 700 mA model. When cb_adp is disabled, maxPo1 follows iCV.getMaxPower of that
/// current, and its Maximum is raised first if needed.
/// </summary>
private uint setMax100Current()
        {
            if (this.maxRioh1.Value < this.rmin.Value)
            {
                this.maxRioh1.Value = this.rmin.Value;
            }
            this.maxRio1.Value = this.maxRioh1.Value * 10;
            decimal iMaxvalue = this.maxRio1.Value * ((decimal)MyUtil.ToUInt16(iCV.getMaxIo())) / 1000;
            uint setDimmingMaxOut = (uint)iMaxvalue;
            this.maxIo1.Value = iMaxvalue;
            this.toolTip1.SetToolTip(this.maxRioh1, MfRs.GetString("tip_rmax") + setDimmingMaxOut + "mA");

            if (!cb_adp.Enabled)
            {
                decimal pmax = iCV.getMaxPower(setDimmingMaxOut);
                if(maxPo1.Maximum<pmax )
                {
                    maxPo1.Maximum = pmax;
                }
                maxPo1.Value = pmax;
            }
            return setDimmingMaxOut;
        }

private void rmax100_ValueChanged(object sender, EventArgs e)
        {
            uint setDimmingMaxOut =this.setMax100Current();
            this.updateRatio(sender, e);
        }

private void rmin_ValueChanged(object sender, EventArgs e)
        {
            this.setMinCurrent();
            this.updateRatio(sender, e);
        }

/// <summary>
/// Limits rmin (percent) to at most maxRio1 / 10; for example, maxRio1 500 caps rmin at 50. The
/// tooltip shows the minimum current as model maximum × rmin / 100, so 700 × 10 / 100 gives 70 mA.
/// </summary>
private void setMinCurrent()
        {
            uint setDimmingMinOut;
            if (this.rmin.Value * 10 > this.maxRio1.Value)
            {
                this.rmin.Value = this.maxRio1.Value / 10;
            }
            setDimmingMinOut = (uint)((((decimal)MyUtil.ToUInt16(iCV.getMaxIo())) * rmin.Value) / 100);
            this.toolTip1.SetToolTip(this.rmin, MfRs.GetString("tip_rmin") + setDimmingMinOut + "mA");
        }
private void onChagedselCure(object sender, EventArgs e)
        {
            uint cusv = this.getDimCurve();
            this.toolTip1.SetToolTip(this.dimCurve, MfRs.GetString("tip_dimCurve") + cusv);
            tabc_update(sender, e);
        }

/// <summary>
/// Writes all parameters only when a model, dimming type and curve are all selected.
/// </summary>
private void button_set_para_Click(object sender, EventArgs e)
		{
            if (drv_xh.SelectedIndex == -1 || dimtype.SelectedIndex == -1
                || dimCurve.SelectedIndex == -1)
            {
                return;
            }
            setAll(getPortNo());
		}

/// <summary>
/// On a DALI port, a driver that fails highVerDrv(35) gets startCmdAck first, unless gbfinddrv is
/// already set. The driver check and the general read then follow.
/// </summary>
private void button_read_para_Click(object sender, EventArgs e)
		{
            int port = getPortNo();
            if (!gbfinddrv && comboBox1.Text.Contains(MyStr.daliPortKey) && !iver.highVerDrv(35))
            {
                iCmd.startCmdAck(port);
            }
            if (!hasDriver(port)) return;
            iCmd.read_cmd(162, 1, port);
        }

        /// <summary>
        /// Sends a fixed test current through iir2k. This uses the hasDriver overload with false,
        /// so nothing is sent unless the port is a DALI port whose driver answers.
        /// </summary>
        private void test_ir2k_Click(uint val)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo, false)) return;
            iir2k.setTestiCmd(14, val, portNo);
        }

private void bt_test10_Click(object sender, EventArgs e)
		{
            test_ir2k_Click(1000);
        }

private void bt_test9_Click(object sender, EventArgs e)
		{
            test_ir2k_Click(900);
        }

private void bt_test8_Click(object sender, EventArgs e)
		{
            test_ir2k_Click(800);
        }

private void bt_test7_Click(object sender, EventArgs e)
		{
            test_ir2k_Click(700);
        }

private void bt_test6_Click(object sender, EventArgs e)
		{
            test_ir2k_Click(600);
        }

private void bt_test5_Click(object sender, EventArgs e)
		{
            test_ir2k_Click(500);
        }

private void bt_test4_Click(object sender, EventArgs e)
		{
            test_ir2k_Click(400);
        }

private void bt_test3_Click(object sender, EventArgs e)
		{
            test_ir2k_Click(300);
        }

private void bt_test2_Click(object sender, EventArgs e)
		{
            test_ir2k_Click(200);
        }

private void bt_test1_Click(object sender, EventArgs e)
		{
            test_ir2k_Click(100);
        }

private void bt_test0_Click(object sender, EventArgs e)
		{
            test_ir2k_Click(50);
        }

/// <summary>
/// Calculates the test-point data with ir2p before writing it with setir2p. Station code 8 with p2
/// = -1 uses the same order.
/// </summary>
private void bt_set_testa_Click(object sender, EventArgs e)
		{
            int port = getPortNo();
            if (!hasDriver(port)) return;
            iir2k.ir2p();
            iir2k.setir2p(port, null, ref offset);
        }

private void bt_read_testa_Click(object sender, EventArgs e)
		{
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            iCmd.read_cmd(162, 20, portNo);
        }

        /// <summary>
        /// The test-point write button is enabled only while iir2k.check_iout accepts the current
        /// entries.
        /// </summary>
        private void tb_oc10_TextChanged(object sender, EventArgs e)
        {
            bt_set_testa.Enabled = iir2k.check_iout();
        }

/// <summary>
/// Writes the NTC settings after the driver check, and only if the check_jobs value allows it.
/// </summary>
private void bt_ntcSet_Click(object sender, EventArgs e)
        {
            int port = getPortNo();
            if (!hasDriver(port)) return;
            if (ipart.check_jobs(35184372088832ul))
            {
                set_ntc(port, null, ref offset);
            }
        }

private void bt_ntcRead_Click(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            iCmd.read_cmd(162, 22, portNo);
        }


    }
}
