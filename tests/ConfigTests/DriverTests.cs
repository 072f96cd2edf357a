extern alias gui;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using G = gui::Config;
using static ConfigTests.GuiTests;

namespace ConfigTests
{
    /// <summary>
    /// The stand-in driver (stubs/driver.py) on a pseudo-terminal, listed as a serial port in the
    /// test process's registry; Rx holds the frames it took ("A0 08 0201").
    /// </summary>
    public sealed class Driver : IDisposable
    {
        const string Key = @"Hardware\DeviceMap\SerialComm";
        readonly Process p;
        public readonly string Pty;
        readonly List<string> rx = new List<string>();

        public Driver()
        {
            p = Process.Start(new ProcessStartInfo("python3", Path.Combine(VendorServer.Root, "stubs/driver.py") + " --timeout 120") { UseShellExecute = false, RedirectStandardOutput = true });
            Pty = p.StandardOutput.ReadLine();
            // Every later line is a received frame; its first three characters are dropped and the
            // rest trimmed.
            new System.Threading.Thread(() => { for (string l; (l = p.StandardOutput.ReadLine()) != null;) lock (rx) rx.Add(l.Substring(3).Trim()); }) { IsBackground = true }.Start();
            // Listing it under the serial port key lets the form's scan find it.
            Registry.LocalMachine.CreateSubKey(Key).SetValue("DRV0", Pty);
        }

        public string[] Rx { get { lock (rx) return rx.ToArray(); } }

        /// <summary>Stops the stand-in (SIGSTOP): the port stays, nothing answers.</summary>
        public void Pause() { Process.Start("kill", "-STOP " + p.Id).WaitForExit(); }

        public void Dispose()
        {
            Registry.LocalMachine.CreateSubKey(Key).DeleteValue("DRV0", false);
            G.MyNames.del(Pty); // the process would end here; the next test's pty may get its name
            if (!p.HasExited) p.Kill();
            p.WaitForExit();
        }
    }

    public class DriverTests : IClassFixture<VendorServer>
    {
        // Licence bits: the pages and edits of every job here and the driver probe (19); no NFC,
        // DALI, firmware update, debug or service (a past login with those is refused offline).
        static readonly ulong Jobs = new[] { 19, 25, 30, 31, 32, 33, 35, 36, 37, 38, 40, 42, 43, 44, 45, 46, 47, 49, 50, 51, 52, 53, 54, 55, 59, 60, 62 }.Aggregate(0UL, (j, b) => j | 1UL << b);
        public DriverTests(VendorServer server) { G.MyUtil.server = server.Url; }

        // Runs the form's timers until done() or the deadline; no message box or exception may come.
        static bool Until(Func<bool> done, int ms = 8000)
        {
            // Exceptions on the UI thread go to Application.ThreadException rather than
            // propagating. They are gathered here and must be none.
            List<Exception> thrown = new List<Exception>();
            System.Threading.ThreadExceptionEventHandler h = (s, e) => thrown.Add(e.Exception);
            Application.ThreadException += h;
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                // No dialog may be shown while waiting.
                Assert.Empty(VendorServer.Dialogs(() =>
                {
                    while (!done() && sw.ElapsedMilliseconds < ms)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(5);
                    }
                }));
            }
            finally
            {
                Application.ThreadException -= h;
            }
            Assert.Empty(thrown);
            // done() is asked once more, so a missed deadline returns false.
            return done();
        }

        static string Log(G.FormMain fm) { return Get<RichTextBox>(fm, "richTextBox1").Text; }
        static string Text(G.FormMain fm, string name) { return Get<Control>(fm, name).Text; }
        static decimal Num(G.FormMain fm, string name) { return Get<NumericUpDown>(fm, name).Value; }
        static void Press(G.FormMain fm, string button) { Click(Get<Control>(fm, button)); }

        // The log line of a command's result, as MyCmd.showCmdResult words it.
        internal static string Done(int cmd, bool ok = true)
        {
            // 0xA208 gives "cmd_A2" + "cmd_08". Below 0xA0, as with 0x3A05, the second key is
            // "nb_05".
            int c1 = cmd >> 8;
            return Rs.GetString("cmd_" + c1.ToString("X2")) + Rs.GetString((c1 < 0xA0 ? "nb_" : "cmd_") + (cmd & 0xFF).ToString("X2")) + Rs.GetString(ok ? "cmd_OK" : "cmd_ER");
        }

        // Clears the log, runs act and waits for the OK line of each command.
        static void Step(G.FormMain fm, Action act, params int[] cmds)
        {
            // The log is cleared so OK lines from earlier steps cannot satisfy this wait.
            Get<RichTextBox>(fm, "richTextBox1").Clear();
            act();
            Assert.True(Until(() => cmds.All(c => Log(fm).Contains(Done(c)))), Log(fm));
            // No command of the step may log ER.
            Assert.DoesNotContain(Rs.GetString("cmd_ER"), Log(fm));
        }

        static G.FormMain Connected(ulong jobs)
        {
            G.FormMain fm = Open(jobs);
            // Mono's SerialPort raises no DataReceived event: the launcher's pump raises it.
            new System.Threading.Thread(() => Config.MonoLauncher.Pump(fm)) { IsBackground = true }.Start();
            // The form is connected once the connect button reads Close.
            Assert.True(Until(() => Text(fm, "button_connect") == Rs.GetString("Close")));
            return fm;
        }

        static SerialPort Port(G.FormMain fm) { return Get<List<G.PortCom>>(fm, "lcom").Single().getSerialPort(); }

        [Fact]
        public void ScanFindsTheDriverWhichDisconnectsAndConnectsAgain()
        {
            using (Driver drv = new Driver())
            {
                G.FormMain fm = Connected(Jobs);
                try
                {
                    // Exactly one port is listed.
                    Assert.Equal(new[] { "SP0" }, Get<ComboBox>(fm, "comboBox1").Items.Cast<string>());
                    Assert.Contains("A2 01", drv.Rx); // the probe of AUTO_FIND_DRIVER
                    Press(fm, "button_connect");
                    // Disconnecting is immediate: the button and the port change without waiting.
                    Assert.Equal(Rs.GetString("Connect"), Text(fm, "button_connect"));
                    Assert.False(Port(fm).IsOpen);
                    Press(fm, "button_connect");
                    Assert.True(Until(() => Text(fm, "button_connect") == Rs.GetString("Close") && Port(fm).IsOpen));
                    Press(fm, "bt_scanport");
                    // After a rescan SP0 is listed and connected again.
                    Assert.True(Until(() => Get<ComboBox>(fm, "comboBox1").Items.Contains("SP0") && Text(fm, "button_connect") == Rs.GetString("Close")));
                    Step(fm, () => Press(fm, "button_read_p"), 0xA201);
                }
                finally
                {
                    fm.Close();
                }
            }
        }

        [Fact]
        public void ReadShowsTheDriversValues()
        {
            using (new Driver())
            {
                G.FormMain fm = Connected(Jobs);
                try
                {
                    // These values differ from the driver's own, so the read is seen to replace
                    // them.
                    Get<ComboBox>(fm, "drv_xh").SelectedIndex = 0;
                    Get<NumericUpDown>(fm, "rmin").Value = 20;
                    Get<TextBox>(fm, "tb_dsn").Text = "0";
                    Step(fm, () => Press(fm, "button_read_p"), 0xA201);
                    Assert.Equal("LD60-1400", Text(fm, "drv_xh"));
                    Assert.Equal("4.0", Text(fm, "fwversion"));
                    Assert.Equal(900, Num(fm, "maxRio1"));
                    Assert.Equal(8, Num(fm, "rmin"));
                    Assert.Equal(Rs.GetString("Dimming"), Text(fm, "dimtype"));
                    Assert.Equal(Rs.GetString("Linear"), Text(fm, "dimCurve"));
                    Assert.Equal("4006381333931", Text(fm, "drv_gtin"));
                    Assert.Equal("12345678", Text(fm, "tb_dsn"));
                    Assert.Equal("60", Text(fm, "tb_life"));
                    Assert.Equal(Rs.GetString("bt_user.Text"), Text(fm, "label_mode"));
                    Assert.Equal("36.0", Text(fm, "outVolts").Trim());
                }
                finally
                {
                    fm.Close();
                }
            }
        }

        [Fact]
        public void SetWritesEachFrameWhichReadsBack()
        {
            using (Driver drv = new Driver())
            {
                G.FormMain fm = Connected(Jobs);
                try
                {
                    Get<NumericUpDown>(fm, "rmin").Value = 12;
                    Get<ComboBox>(fm, "dimCurve").SelectedItem = Rs.GetString("Logistic");
                    Get<TextBox>(fm, "tb_dsn").Text = "CAFE0001";
                    // Parameters, then the Pin, PF, 0-10 V, Iout, Vout and Vin tables.
                    int[] writes = { 0xA000, 0xA019, 0xA01A, 0xA007, 0xA003, 0xA002, 0xA01B };
                    Step(fm, () => Press(fm, "button_set_p"), writes);
                    // The A0 frames the driver took, in order, match the writes one for one.
                    Assert.Equal(writes.Select(w => "A0 " + (w & 0xFF).ToString("X2")), drv.Rx.Where(f => f.StartsWith("A0")).Select(f => f.Substring(0, 5)));
                    // These are changed back so the read shows the driver kept the written values.
                    Get<NumericUpDown>(fm, "rmin").Value = 20;
                    Get<ComboBox>(fm, "dimCurve").SelectedItem = Rs.GetString("Linear");
                    Step(fm, () => Press(fm, "button_read_p"), 0xA201);
                    Assert.Equal(12, Num(fm, "rmin"));
                    Assert.Equal(Rs.GetString("Logistic"), Text(fm, "dimCurve"));
                    Assert.Equal("CAFE0001", Text(fm, "tb_dsn"));
                }
                finally
                {
                    fm.Close();
                }
            }
        }

        // Mono's file dialog: types the path (when given) and presses its Open or Save button.
        static void FileDialog(Form f, string path)
        {
            // all is declared first so the lambda can refer to itself.
            Func<Control, IEnumerable<Control>> all = null;
            all = c => c.Controls.Cast<Control>().SelectMany(d => new[] { d }.Concat(all(d)));
            if (path != null)
                all(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            all(f).OfType<Button>().First(b => b.Text.Contains("Save") || b.Text.Contains("Open")).PerformClick();
        }

        [Fact]
        public void SavedCfgLoadsBackAndConfigCmdWritesIt()
        {
            using (Driver drv = new Driver())
            {
                // With the current test points (28).
                G.FormMain fm = Connected(Jobs | 1UL << 28);
                string cfg = G.MyUtil.getdatadir() + "LD60-1400.cfg";
                // An earlier file would hide a failed save.
                File.Delete(cfg);
                try
                {
                    // This counts the frames taken before saving; saving must send none.
                    int taken = drv.Rx.Length;
                    VendorServer.Dialogs(() => Press(fm, "bt_savecfg"), f => FileDialog(f, null));
                    byte[] saved = File.ReadAllBytes(cfg);
                    Assert.Equal(new byte[] { 0x40, 1, 3, 0 }, saved.Skip(1).Take(4)); // driver 4.0, model 259, port 0
                    // Current test points, Pin and PF tables go into the file, not to the driver.
                    foreach (byte c2 in new byte[] { 0x14, 0x19, 0x1A })
                        Assert.Contains(Enumerable.Range(8, saved.Length - 10), k => saved[k] == 0x3A && saved[k + 1] == 0xA0 && saved[k + 2] == c2);
                    // Saving sent no frame to the driver.
                    Assert.Equal(taken, drv.Rx.Length);
                    // These are changed before loading so the load is seen to restore them.
                    Get<NumericUpDown>(fm, "rmin").Value = 20;
                    Get<ComboBox>(fm, "dimtype").SelectedItem = Rs.GetString("AstroDim");
                    VendorServer.Dialogs(() => Press(fm, "bt_readcfg"), f => FileDialog(f, cfg));
                    Assert.Equal(8, Num(fm, "rmin"));
                    Assert.Equal(Rs.GetString("Dimming"), Text(fm, "dimtype"));
                }
                finally
                {
                    fm.Close();
                }
                // The tag of a driver of this version and model takes the same file.
                string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
                byte[] info = new byte[29];
                // The model 0x0103 (259), high byte first, and driver 0x40 match the saved file.
                info[4] = 1; info[5] = 3; info[16] = 0x40;
                byte[] tag = new byte[512];
                ConfigCmdTests.Frame(0xA3, 0x01, info).CopyTo(tag, 0);
                File.WriteAllBytes(Path.Combine(dir, "tag"), tag);
                Assert.Equal("OK E0040150A1B2C3D4\n", ConfigCmdTests.Run(cfg, tag: Path.Combine(dir, "tag")));
            }
        }

        [Fact]
        public void FeatureReadsAndWrites()
        {
            using (Driver drv = new Driver())
            {
                G.FormMain fm = Connected(Jobs);
                try
                {
                    // Signal dimming.
                    Step(fm, () => Press(fm, "rdSignalDim"), 0xA208);
                    Assert.Equal(1, Get<ComboBox>(fm, "signal_volts").SelectedIndex);
                    Assert.Equal("1000", Text(fm, "dimVolts"));
                    Get<ComboBox>(fm, "signal_volts").SelectedIndex = 2;
                    Get<ComboBox>(fm, "dimming_dir").SelectedIndex = 1;
                    Step(fm, () => Press(fm, "wrSignalDim"), 0xA008);
                    // Payload 02 01 is voltage index 2 and direction 1.
                    Assert.Contains("A0 08 0201", drv.Rx);
                    // Timing dimming: 18:00 at 100 %, the second step 21:00 at 80 %.
                    Step(fm, () => Press(fm, "rdTimingDim"), 0xA209);
                    Assert.Equal(new TimeSpan(21, 0, 0), Get<DateTimePicker>(fm, "dateTimePicker2").Value.TimeOfDay);
                    Assert.Equal(80, Num(fm, "t2_ratio"));
                    Assert.Equal(7, Num(fm, "refDays"));
                    Get<NumericUpDown>(fm, "t2_ratio").Value = 70;
                    Step(fm, () => Press(fm, "wrTimingDim"), 0xA009);
                    Step(fm, () => Press(fm, "rdTimingDim"), 0xA209);
                    Assert.Equal(70, Num(fm, "t2_ratio"));
                    // Constant lumen.
                    Step(fm, () => Press(fm, "rdLac"), 0xA20A);
                    Assert.True(Get<CheckBox>(fm, "blac").Checked);
                    Assert.Equal(99, Num(fm, "bcr2"));
                    Get<NumericUpDown>(fm, "bcr2").Value = 95;
                    Step(fm, () => Press(fm, "wrLac"), 0xA00A);
                    Step(fm, () => Press(fm, "rdLac"), 0xA20A);
                    Assert.Equal(95, Num(fm, "bcr2"));
                    // Driver over-temperature.
                    Step(fm, () => { Press(fm, "bt_otpRead"); Press(fm, "rdDrvOtpInfo"); }, 0xA20B, 0xA20C);
                    Assert.Equal(new[] { "90", "110", "50", "45", "70" }, new[] { "otp_T1", "otp_T2", "otp_outRatio", "drv_tc", "drv_tcmax" }.Select(n => Text(fm, n)));
                    Get<TextBox>(fm, "otp_T1").Text = "85";
                    Step(fm, () => Press(fm, "bt_otpSet"), 0xA00B);
                    // 0x55 = 85 is the new T1; 0x6E = 110 and 0x32 = 50 are T2 and the output
                    // ratio.
                    Assert.Contains("A0 0B 01556E32", drv.Rx);
                    // Lamp over-temperature (NTC): R1 and R2 stored as resistance / 8.
                    Step(fm, () => { Press(fm, "bt_ntcRead"); Press(fm, "rdLampsOtpInfo"); }, 0xA216, 0xA20D);
                    Assert.Equal(new[] { "3950", "100", "80", "100", "50", "45" }, new[] { "ntc_B", "ntc_Rt", "ntc_R1", "ntc_R2", "ntc_outRatio", "lamps_tc" }.Select(n => Text(fm, n)));
                    Get<TextBox>(fm, "ntc_outRatio").Text = "40";
                    Step(fm, () => Press(fm, "bt_ntcSet"), 0xA016);
                    Step(fm, () => Press(fm, "bt_ntcRead"), 0xA216);
                    Assert.Equal("40", Text(fm, "ntc_outRatio"));
                }
                finally
                {
                    fm.Close();
                }
            }
        }

        /// <summary>
        /// Each list is an ArrayList of text boxes.
        /// </summary>
        static string[] Texts(G.FormMain fm, string list) { return Get<ArrayList>(fm, list).Cast<TextBox>().Select(t => t.Text).ToArray(); }
        /// <summary>
        /// From(1001) gives "1001" to "1010".
        /// </summary>
        static string[] From(int first, int n = 10) { return Enumerable.Range(first, n).Select(i => i.ToString()).ToArray(); }

        [Fact]
        public void CalibrationReadsAndWritesModeSwitchAndErase()
        {
            using (Driver drv = new Driver())
            {
                G.FormMain fm = Connected(Jobs | 1UL << 28);
                try
                {
                    Step(fm, () => { Press(fm, "bt_jiaou_read"); Press(fm, "bt_jiaoIr_read"); Press(fm, "bt_jiao10V_read"); Press(fm, "bt_adjVinRead"); Press(fm, "kpi_read"); Press(fm, "kpf_read"); }, 0xA202, 0xA203, 0xA207, 0xA21B, 0xA219, 0xA21A);
                    Assert.Equal(From(1001), Texts(fm, "lkvo"));
                    Assert.Equal(From(2001), Texts(fm, "lkio"));
                    Assert.Equal(From(3001), Texts(fm, "lk10v"));
                    Assert.Equal(From(6001), Texts(fm, "lkvi"));
                    Assert.Equal(From(4001), Texts(fm, "lkpi"));
                    Assert.Equal(From(5001), Texts(fm, "lkpf"));
                    // A step runs the driver at one point; 10 writes the table.
                    Step(fm, () => { Press(fm, "bt_jiaoU1"); Press(fm, "bt_jiaoIr1"); Press(fm, "bt_jiao10V1"); Press(fm, "bt_adjVin1"); }, 0xA002, 0xA003, 0xA007, 0xA01B);
                    // Each step's frame carries 00.
                    Assert.Subset(new HashSet<string>(drv.Rx), new HashSet<string> { "A0 02 00", "A0 03 00", "A0 07 00", "A0 1B 00" });
                    ((TextBox)Get<ArrayList>(fm, "lkvo")[9]).Text = "1111";
                    Step(fm, () => Press(fm, "bt_jiaou_set"), 0xA002);
                    Step(fm, () => Press(fm, "bt_jiaou_read"), 0xA202);
                    Assert.Equal("1111", Texts(fm, "lkvo")[9]);
                    Step(fm, () => Press(fm, "bt_adjVinSet"), 0xA01B);
                    // Equal last two points: the last power, as at the point of 80 %.
                    string[] at = { "10", "20", "30", "40", "50", "60", "70", "80", "90", "90" }, po = { "8", "16", "24", "32", "40", "48", "56", "80", "80", "80" };
                    for (int i = 0; i < 10; i++)
                        foreach (string[] l in new[] { new[] { "lpi", "lpio" }, new[] { "lpf", "lpfo" } })
                        {
                            ((TextBox)Get<ArrayList>(fm, l[1])[i]).Text = po[i];
                            ((TextBox)Get<ArrayList>(fm, l[0])[i]).Text = at[i];
                        }
                    Get<TextBox>(fm, "maxPi").Text = "100";
                    Step(fm, () => { Press(fm, "kpi_set"); Press(fm, "kpf_set"); }, 0xA019, 0xA01A);
                    // Points 8 and 9 of each table read back equal to point 7.
                    foreach (string k in new[] { "lkpi", "lkpf" })
                        Assert.Equal(new[] { Texts(fm, k)[7], Texts(fm, k)[7] }, Texts(fm, k).Skip(8));
                    // Current test points 5 % to 100 %, the last two equal: the last gets full PWM.
                    string[] io = { "70", "140", "280", "420", "560", "700", "840", "980", "1120", "1400", "1400" };
                    for (int i = 0; i < 11; i++)
                        ((TextBox)Get<ArrayList>(fm, "lpr2i")[i]).Text = io[i];
                    Step(fm, () => Press(fm, "bt_set_testa"), 0xA014);
                    // 32768 is 0x8000.
                    Assert.Equal("32768", Texts(fm, "lir2p")[10]);
                    // Temperature references: 25 °C at 100 kOhm.
                    Step(fm, () => { Press(fm, "button_read_jiao_t"); Press(fm, "button_read_jiao_t2"); }, 0xA204, 0xA206);
                    Assert.Equal(new[] { "25", "100000", "25", "100000" }, new[] { "jiao_tr", "jiao_rtr", "jiao_tr2", "jiao_rtr2" }.Select(n => Text(fm, n)));
                    Get<TextBox>(fm, "jiao_tr").Text = "30";
                    Step(fm, () => { Press(fm, "button_set_jiao_t"); Press(fm, "button_set_jiao_t2"); }, 0xA004, 0xA006);
                    Step(fm, () => Press(fm, "button_read_jiao_t"), 0xA204);
                    Assert.Equal("30", Text(fm, "jiao_tr"));
                    // Run mode MTO, as the driver then reports it; erase data.
                    Step(fm, () => Press(fm, "bt_moso"), 0xA010);
                    Step(fm, () => Press(fm, "button_read_p"), 0xA201);
                    Assert.Equal(Rs.GetString("bt_moso.Text"), Text(fm, "label_mode"));
                    // No Step here: with an empty box no command result is awaited.
                    Get<TextBox>(fm, "tb_testdata").Text = "";
                    Press(fm, "bt_eraseData");
                    Get<TextBox>(fm, "tb_testdata").Text = "3";
                    Step(fm, () => Press(fm, "bt_eraseData"), 0xA010);
                    // The press with an empty box sent nothing. The first frame is the mode
                    // switch, the second erases with 3.
                    Assert.Equal(new[] { "A0 10 A55A0040", "A0 10 A55A0003" }, drv.Rx.Where(f => f.StartsWith("A0 10")));
                }
                finally
                {
                    fm.Close();
                }
            }
        }

        [Fact]
        public void NbReadAllAndDimming()
        {
            using (Driver drv = new Driver())
            {
                G.FormMain fm = Connected(Jobs);
                try
                {
                    // All nine readings must report OK.
                    Step(fm, () => Press(fm, "button_read_all"), 0x3A06, 0x3A05, 0x3A00, 0x3A01, 0x3A12, 0x3A13, 0x3A14, 0x3A11, 0x350B);
                    Assert.Equal(new[] { "60", "200", "1400.0", "36.0", "45", "40", "1000", "0.5", "258-00000A0B0C0D0E0F" },
                        new[] { "Pout", "dimNBVal", "outCurrent", "outVolts", "drvTempature", "lampsTempature", "use_th", "use_cph", "jzinfoB" }.Select(n => Text(fm, n).Trim()));
                    Step(fm, () => Get<TextBox>(fm, "dimNBVal").Text = "120", 0x3C00);
                    // 0x78 = 120.
                    Assert.Contains("3C 00 78", drv.Rx);
                    // The box is cleared so the read must restore 120 from the driver.
                    Get<TextBox>(fm, "dimNBVal").Text = "0";
                    Step(fm, () => Press(fm, "button_read_all"), 0x3A05);
                    Assert.Equal("120", Text(fm, "dimNBVal"));
                }
                finally
                {
                    fm.Close();
                }
            }
        }

        [Fact]
        public void TestStationReadsAndSetsOverLoopback()
        {
            // Messages go to the app on port 6000; each answer comes back as a new connection to
            // this listener on 6001.
            TcpListener station = new TcpListener(IPAddress.Loopback, 6001);
            station.Start();
            using (new Driver())
            {
                G.FormMain fm = Connected(Jobs | 1UL << 23);
                Func<string, string> ask = msg =>
                {
                    using (TcpClient c = new TcpClient("127.0.0.1", 6000))
                        c.GetStream().Write(Encoding.UTF8.GetBytes(msg), 0, msg.Length);
                    Assert.True(Until(() => station.Pending()), msg);
                    using (TcpClient c = station.AcceptTcpClient())
                        return new StreamReader(c.GetStream()).ReadToEnd();
                };
                try
                {
                    Assert.Contains(Rs.GetString("str:ATES_init_OK"), Log(fm));
                    // A message that does not parse (no value) is dropped; the next ones are answered.
                    using (TcpClient c = new TcpClient("127.0.0.1", 6000))
                        c.GetStream().Write(Encoding.UTF8.GetBytes("0,adjIm,,"), 0, 9);
                    // Maximum and minimum current of the model at the driver's ratios, version, mode.
                    Assert.Equal("0,readPara,1260,112,4.0,0,", ask("0,readPara,"));
                    Assert.Equal("0,setPara,OK,", ask("0,setPara,"));
                }
                finally
                {
                    fm.Close();
                    // The listener is stopped in finally so port 6001 is free afterwards.
                    station.Stop();
                }
            }
        }

        [Fact]
        public void LogShowsEachCommandsResult()
        {
            using (Driver drv = new Driver())
            {
                G.FormMain fm = Connected(Jobs);
                try
                {
                    Step(fm, () => Press(fm, "rdSignalDim"), 0xA208);
                    Assert.Contains("SP0 : " + Done(0xA208), Log(fm));
                    // The port stays open but nothing answers, so the read must end in an ER line.
                    drv.Pause();
                    Press(fm, "rdSignalDim");
                    // Until is used, not Step, because Step fails on an ER line.
                    Assert.True(Until(() => Log(fm).Contains("SP0 : " + Done(0xA208, false))), Log(fm));
                }
                finally
                {
                    fm.Close();
                }
            }
        }

        [Fact]
        public void RepeatReadRunsOnlyWithAPortConnected()
        {
            using (Driver drv = new Driver())
            {
                G.FormMain fm = Connected(Jobs);
                try
                {
                    // The box shows only with the debug or service licence; its handler still runs.
                    CheckBox repeat = Get<CheckBox>(fm, "checkBox_Repeat_Read");
                    // These are the probes so far; repeating must add at least two within 12 s.
                    int reads = drv.Rx.Count(f => f == "A2 01");
                    repeat.Checked = true;
                    Assert.True(Until(() => drv.Rx.Count(f => f == "A2 01") >= reads + 2, 12000));
                    Assert.True(repeat.Checked);
                    repeat.Checked = false;
                    // Once disconnected, checking the box is undone and a message is logged.
                    Press(fm, "button_connect");
                    repeat.Checked = true;
                    Assert.False(repeat.Checked);
                    Assert.Contains(Rs.GetString("pls_connect_port"), Log(fm));
                }
                finally
                {
                    fm.Close();
                }
            }
        }

        // The reply rules of MyCmd.command() these jobs rest on; it returns the request answered.
        static byte[] Reply(byte c1, byte c2, params byte[] p) { return ConfigCmdTests.Frame(c1, c2, p); }

        [Fact]
        public void CommandMapsRepliesToTheRequestsTheyAnswer()
        {
            // Only the controls command() touches in these cases are set.
            G.MyCmd cmd = new G.MyCmd(false) { dimVal = new TextBox(), jzinfoB = new TextBox(), lkvo = new ArrayList(), lkpi = new ArrayList() };
            for (int i = 0; i < 10; i++) { cmd.lkvo.Add(new TextBox { Text = "x" }); cmd.lkpi.Add(new TextBox { Text = "x" }); }
            // Acks: status 55 answers the write, anything else answers nothing.
            Assert.Equal(0xA008, cmd.command(Reply(0xA1, 0x08, 0x55), 0, 0));
            // 0 means no request was answered.
            Assert.Equal(0, cmd.command(Reply(0xA1, 0x08, 0x00), 0, 0));
            Assert.Equal(0x3C00, cmd.command(Reply(0x3D, 0x00, 0x55), 0, 0));
            // NB readings answer 3A xx and 35 0B.
            Assert.Equal(0x3A05, cmd.command(Reply(0x3B, 0x05, 120), 0, 0));
            Assert.Equal("120", cmd.dimVal.Text);
            Assert.Equal(0x350B, cmd.command(Reply(0x36, 0x0B, 1, 2, 0, 0, 0, 0, 0, 9), 0, 0));
            Assert.Equal("258-0000000000000009", cmd.jzinfoB.Text);
            // A model that does not measure power shows the shown volts times the current.
            cmd.drv_xh = new ComboBox();
            cmd.lmodel = new ArrayList { new G.Models() };
            cmd.outVolts = new TextBox { Text = "  24.0" };
            cmd.outCurrent = new TextBox { Text = "1500.0" };
            cmd.Pout = new TextBox();
            Assert.Equal(0x3A06, cmd.command(Reply(0x3B, 0x06, 0, 60), 0, 0));
            Assert.Equal("36", cmd.Pout.Text);
            // A table is taken only whole: 10 words (Vout), exactly 10 words and the power (Pin).
            cmd.command(Reply(0xA3, 0x02, new byte[18]), 0, 0);
            Assert.Equal("x", ((TextBox)cmd.lkvo[0]).Text);
            cmd.command(Reply(0xA3, 0x02, new byte[20]), 0, 0);
            Assert.Equal("0", ((TextBox)cmd.lkvo[0]).Text);
            cmd.iver = new G.MyVersion(1, 0x40);
            cmd.maxPi = new TextBox();
            // 24 bytes is 12 words and is refused; 22 bytes (10 words and the power) is taken
            // below.
            cmd.command(Reply(0xA3, 0x19, new byte[24]), 0, 0);
            Assert.Equal("x", ((TextBox)cmd.lkpi[0]).Text);
            cmd.command(Reply(0xA3, 0x19, new byte[22]), 0, 0);
            Assert.Equal("0", ((TextBox)cmd.lkpi[0]).Text);
            // Driver information of a model the catalogue lacks answers nothing.
            cmd.fwversion = new TextBox();
            cmd.drv_xh = new ComboBox();
            cmd.lmodel = new ArrayList();
            byte[] info = new byte[32];
            info[4] = 0x12; info[16] = 0x40;
            // Model 0x1200 is missing from the empty catalogue, yet the version byte 0x40 still
            // shows as 4.0.
            Assert.Equal(0, cmd.command(Reply(0xA3, 0x01, info), 0, 0));
            Assert.Equal("4.0", cmd.fwversion.Text);
        }
    }
}
