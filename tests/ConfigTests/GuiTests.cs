extern alias gui;
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Xunit;
using G = gui::Config;
using C = gui::System.Windows.Forms.DataVisualization.Charting;

namespace ConfigTests
{
    /// <summary>
    /// Every test opens FormMain through Open, against the one VendorServer shared by the whole
    /// class.
    /// </summary>
    public class GuiTests : IClassFixture<VendorServer>
    {
        // Licence bits: the Vout page (37) with its output volts group (50) but not the input
        // volts one (59), dim types Dimming (32) and AstroDim (33); no power page (60).
        internal const ulong Jobs = (1UL << 37) | (1UL << 50) | (1UL << 32) | (1UL << 33);
        internal static readonly ResourceManager Rs = new ResourceManager(typeof(G.FormMain));

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts out pointed at the
        /// fixture's server.
        /// </summary>
        public GuiTests(VendorServer server) { G.MyUtil.server = server.Url; }

        /// <summary>
        /// Reads an instance field of any access. A wrong name makes GetField return null, and the
        /// call then throws NullReferenceException.
        /// </summary>
        internal static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        internal static void Click(Control c)
        {
            // Raises Click through the protected OnClick, so it works on any Control, including
            // ones without PerformClick such as gpdr_agree.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Opens FormMain behind the licence gate: the test writes the part record a past login
        /// with these licence bits would have left; the stand-in refuses the login and the Login
        /// dialog takes that record.
        /// </summary>
        internal static G.FormMain Open(ulong jobs)
        {
            G.Parts past = new G.Parts(0, "");
            past.pname = "ann";
            // The record keeps the MD5 of the password, not the password itself.
            past.ppw = G.MyUtil.getMD5("pw");
            past.jobs = jobs;
            past.gapp = "win_en_US";
            past.guser = "BRIVOVIK_";
            past.uid = 1;
            // Written before FormMain is built, so the Login dialog finds this record when the
            // login is refused.
            G.MyUtil.setPart(past);
            G.FormMain fm = new G.FormMain();
            // iUI is static (null target) and must be this form before Show.
            typeof(G.FormMain).Assembly.GetType("Config.Program").GetField("iUI").SetValue(null, fm);
            VendorServer.Dialogs(() => fm.Show(), f =>
            {
                // Only the Login dialog is answered here; any other form is left to Dialogs.
                if (!(f is G.Login)) return;
                Click(f.Controls.Find("gpdr_agree", true)[0]);
                ((Button)f.Controls.Find("button_Login", true)[0]).PerformClick();
            });
            // Visible after Show means the login went through.
            Assert.True(fm.Visible);
            return fm;
        }

        [Fact]
        public void FormMainOpensWithWhatTheLicenceBitsAllow()
        {
            G.FormMain fm = Open(Jobs);
            try
            {
                TabControl tc = Get<TabControl>(fm, "tabControl1");
                // Bit 60 is clear, so the power page is removed rather than hidden.
                Assert.DoesNotContain(Get<TabPage>(fm, "tp_adjPower"), tc.TabPages.Cast<TabPage>());
                tc.SelectedTab = Get<TabPage>(fm, "tp_adjVolt");
                // A control reports Visible false while its page is not shown, so the page is
                // selected and its messages run first.
                Application.DoEvents();
                // groupBox1 shown and groupBox10 hidden matches bit 50 set and bit 59 clear.
                Assert.True(Get<GroupBox>(fm, "groupBox1").Visible);
                Assert.False(Get<GroupBox>(fm, "groupBox10").Visible);
                // Order counts: Dimming, AstroDim, then Timing_Signal, which is expected even
                // though none of the Jobs bits names it.
                Assert.Equal(new[] { Rs.GetString("Dimming"), Rs.GetString("AstroDim"), Rs.GetString("Timing_Signal") }, Get<ComboBox>(fm, "dimtype").Items.Cast<string>());
                // StartsWith, because the title may carry more text after the resource title.
                Assert.StartsWith(Rs.GetString("this.Text"), fm.Text);
                // Laid out: no two controls of one parent on the same spot.
                Assert.Empty(Stacked(fm));
            }
            finally
            {
                fm.Close();
            }
        }

        /// <summary>
        /// Names every control that shares its Location with a later sibling, then recurses into
        /// all children. With three at one spot, the first two are listed. TabPages are left out
        /// because they all sit at one spot.
        /// </summary>
        static string[] Stacked(Control parent)
        {
            Control[] cs = parent.Controls.Cast<Control>().Where(c => !(c is TabPage)).ToArray();
            return cs.Where((c, i) => cs.Skip(i + 1).Any(d => d.Location == c.Location)).Select(c => parent.Name + "/" + c.Name)
                .Concat(parent.Controls.Cast<Control>().SelectMany(Stacked)).ToArray();
        }

        [Fact]
        public void LanguageButtonCyclesTitleAndLists()
        {
            G.FormMain fm = Open(Jobs);
            try
            {
                Button lang = Get<Button>(fm, "bt_lang");
                ComboBox dimtype = Get<ComboBox>(fm, "dimtype");
                // Each click moves to the next language. After es-ES, zh-CN and en-US the form is
                // back where it began.
                foreach (string c in new[] { "es-ES", "zh-CN", "en-US" })
                {
                    Click(lang);
                    CultureInfo ci = CultureInfo.GetCultureInfo(c);
                    Assert.StartsWith(Rs.GetString("this.Text", ci), fm.Text);
                    Assert.Equal(Rs.GetString("Dimming", ci), dimtype.Items[0]);
                }
                // Back on en-US, the button names the language the next click brings.
                Assert.Equal("Spanish", lang.Text);
                // Guards the loop: if es-ES and en-US gave the same text, the check at 104 would
                // prove nothing.
                Assert.NotEqual(Rs.GetString("Dimming", CultureInfo.GetCultureInfo("es-ES")), Rs.GetString("Dimming", CultureInfo.GetCultureInfo("en-US")));
            }
            finally
            {
                fm.Close();
            }
        }
        /// <summary>
        /// "x,y" for the first Y value of every point of every series, joined by ";". Gives an
        /// empty string when there are no points.
        /// </summary>
        static string Points(G.FormMain fm, string chart)
        {
            return string.Join(";", Get<C.Chart>(fm, chart).Series.SelectMany(se => se.Points.Select(p => p.XValue + "," + p.YValues[0])));
        }

        [Fact]
        public void ModelCatalogueComesFromTheServerElseFromItsCache()
        {
            // With no cached models file, the first open has to take the list from the server.
            System.IO.File.Delete(G.MyUtil.getdatadir() + "models");
            G.FormMain fm = Open(Jobs);
            ComboBox drv_xh = Get<ComboBox>(fm, "drv_xh");
            Assert.Equal(new[] { "LD40-1050", "LD60-1400", "LD100-2100" }, drv_xh.Items.Cast<string>());
            fm.Close();

            string server = G.MyUtil.server;
            // Loopback port 9, where the request is expected to fail, so the three models must
            // come from the cache the first open left.
            G.MyUtil.server = "http://127.0.0.1:9/";
            try
            {
                fm = Open(Jobs);
                Assert.Equal(3, Get<ComboBox>(fm, "drv_xh").Items.Count);
                fm.Close();
            }
            finally
            {
                // server is static and shared, so it is restored even when the assertion fails.
                G.MyUtil.server = server;
            }
        }

        [Fact]
        public void ChoosingAModelAndDimmingSettingsRedrawsTheCharts()
        {
            G.FormMain fm = Open(Jobs);
            try
            {
                string power = Points(fm, "chart_power");
                Get<ComboBox>(fm, "drv_xh").SelectedIndex = 2;
                Assert.NotEqual(power, Points(fm, "chart_power"));
                // tb_life follows the chosen model, index 2 (LD100-2100).
                Assert.Equal("50", Get<TextBox>(fm, "tb_life").Text);

                Get<TabControl>(fm, "tabControl1").SelectedTab = Get<TabPage>(fm, "tp_dimming");
                string dim = Points(fm, "chart_dim");
                NumericUpDown rmin = Get<NumericUpDown>(fm, "rmin");
                rmin.Value = rmin.Value + 5;
                // The first argument is evaluated before the assignment, so this compares old with
                // new and keeps the new points for 160.
                Assert.NotEqual(dim, dim = Points(fm, "chart_dim"));
                ComboBox curve = Get<ComboBox>(fm, "dimCurve");
                // Flips the curve: none or 0 becomes 1, and 1 becomes 0.
                curve.SelectedIndex = 1 - Math.Max(curve.SelectedIndex, 0);
                Assert.NotEqual(dim, Points(fm, "chart_dim"));
            }
            finally
            {
                fm.Close();
            }
        }

        [Fact]
        public void ZeroRatiosATypedModelAndPortsOneAndEleven()
        {
            // Constant lumen (35), the power limit box (42).
            G.FormMain fm = Open(Jobs | 1UL << 35 | 1UL << 42);
            try
            {
                // Power limit with both ratios at 0: no current, the charts still draw.
                TabControl tc = Get<TabControl>(fm, "tabControl1");
                Get<ComboBox>(fm, "drv_xh").SelectedIndex = 1;
                tc.SelectedTab = Get<TabPage>(fm, "tp_lac");
                Get<CheckBox>(fm, "cb_adp").Checked = true;
                Get<NumericUpDown>(fm, "rmin").Value = 0;
                Get<NumericUpDown>(fm, "maxRioh1").Value = 0;
                Assert.NotEmpty(Points(fm, "chart_lac"));
                tc.SelectedTab = Get<TabPage>(fm, "tp_dimming");
                Assert.NotEmpty(Points(fm, "chart_dim"));
                // A key (WM_CHAR) typed into the model box leaves no model chosen: no file to save.
                ComboBox drv_xh = Get<ComboBox>(fm, "drv_xh");
                // WM_CHAR (0x102) carrying 'x' goes straight to WndProc. Reading Handle creates
                // the handle if it doesn't exist yet.
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(drv_xh, new object[] { Message.Create(drv_xh.Handle, 0x102, (IntPtr)'x', IntPtr.Zero) });
                Assert.Equal(-1, drv_xh.SelectedIndex);
                bool asked = false;
                // Dialogs sees every form the save click opens. No form means nothing was asked.
                VendorServer.Dialogs(() => Click(Get<Button>(fm, "bt_savecfg")), f => { asked = true; f.Close(); });
                Assert.False(asked);
                // A reply from port 1 shows SP1, not SP11.
                var lport = Get<System.Collections.Generic.List<G.MyPort>>(fm, "lport");
                ComboBox ports = Get<ComboBox>(fm, "comboBox1");
                // SP11 begins with SP1, and it is the current text, so the update has to move off
                // it to the exact name.
                foreach (string p in new[] { "SP1", "SP11" })
                {
                    lport.Add(new G.MyPort(p, true, true));
                    ports.Items.Add(p);
                }
                ports.Text = "SP11";
                Get<G.MyCmd>(fm, "iCmd").portNo = 1;
                typeof(G.FormMain).GetMethod("updatePortName", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fm, null);
                Assert.Equal("SP1", ports.Text);
            }
            finally
            {
                fm.Close();
            }
        }
    }
}
