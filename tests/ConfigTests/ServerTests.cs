using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Config;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConfigTests
{
    /// <summary>
    /// The vendor server's stand-in (stubs/vendor_server.py) on a free loopback port, serving a
    /// copy of stubs/server that a test may change.
    /// </summary>
    public sealed class VendorServer : IDisposable
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
        public readonly string Data = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        public readonly string Url;
        Process p;

        public VendorServer()
        {
            string src = Path.Combine(Root, "stubs/server");
            foreach (string f in Directory.GetFiles(src, "*", SearchOption.AllDirectories))
            {
                string dst = Path.Combine(Data, f.Substring(src.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(dst));
                File.Copy(f, dst);
            }
            // Binding port 0 lets the OS pick a free loopback port. The listener is stopped at
            // once so the Python server can bind that same port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            p = Process.Start(new ProcessStartInfo("python3", Path.Combine(Root, "stubs/vendor_server.py") + " --data " + Data + " --port " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server writes its first line of output, so no request is sent
            // before it has started.
            p.StandardOutput.ReadLine();
            Url = "http://127.0.0.1:" + port + "/";
            // Points the code under test at this server. MyUtil.server is static, so the next
            // fixture overrides it.
            MyUtil.server = Url;
        }

        public void Dispose()
        {
            p.Kill();
            // Waits for the process to exit after the kill, so its port and files are released
            // before the next fixture starts.
            p.WaitForExit();
        }

        /// <summary>
        /// Runs act while closing each message box it opens (returning their texts) and handing
        /// every other form it opens, once shown, to dialog.
        /// </summary>
        public static List<string> Dialogs(Action act, Action<Form> dialog = null)
        {
            List<string> texts = new List<string>();
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // A Windows Forms timer ticks only while messages are pumped. So it fires only while
            // act runs a modal dialog or Application.Run.
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && f.Visible).ToList())
                {
                    if (!f.GetType().Name.Contains("MessageBox"))
                    {
                        // Marking the form as seen means dialog is called once per form, not on
                        // every tick.
                        before.Add(f);
                        dialog?.Invoke(f);
                        continue;
                    }
                    // Collects every non-null private string field of the box and its bases below
                    // Form. The list can therefore hold more strings than the message text alone.
                    for (Type ty = f.GetType(); ty != typeof(Form); ty = ty.BaseType)
                        texts.AddRange(ty.GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(fi => fi.FieldType == typeof(string)).Select(fi => (string)fi.GetValue(f)).Where(v => v != null));
                    f.Close();
                }
            };
            t.Start();
            act();
            t.Stop();
            return texts;
        }
    }

    public class ServerTests : IClassFixture<VendorServer>
    {
        VendorServer server;
        /// <summary>
        /// A new instance is made per test while the fixture is shared, so the static server URL is
        /// set again each time.
        /// </summary>
        public ServerTests(VendorServer server) { this.server = server; MyUtil.server = server.Url; }

        static T Find<T>(Form f, string name) where T : Control { return (T)f.Controls.Find(name, true)[0]; }

        static Login Open(string name, string pw)
        {
            Login login = new Login("win_en_US", MyUtil.getPart());
            login.Show();
            if (name != null) Find<TextBox>(login, "iname").Text = name;
            if (pw != null) Find<TextBox>(login, "ipassword").Text = pw;
            // Raises Click through the protected OnClick, as a user click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find<CheckBox>(login, "gpdr_agree"), new object[] { EventArgs.Empty });
            return login;
        }

        [Fact]
        public void LoginIsRefusedOrTakesThePastRecordOfTheSameName()
        {
            // Removes any stored part so the first logins start with no saved record.
            File.Delete(MyUtil.getdatadir() + "part");
            string tip = new System.Resources.ResourceManager(typeof(Login)).GetString("login_tip");

            Login login = Open("ann", "pw");
            Assert.True(Find<Button>(login, "button_Login").Enabled);
            Assert.Contains(tip, VendorServer.Dialogs(() => Find<Button>(login, "button_Login").PerformClick()));
            Assert.NotEqual(DialogResult.OK, login.DialogResult);
            login.Close();

            // Empty name and password must show no message and not succeed.
            login = Open("", "");
            Assert.Empty(VendorServer.Dialogs(() => Find<Button>(login, "button_Login").PerformClick()));
            Assert.NotEqual(DialogResult.OK, login.DialogResult);
            login.Close();

            // As a past login would have left it.
            Parts past = new Parts(0, "");
            past.pname = "ann";
            past.ppw = MyUtil.getMD5("pw");
            past.jobs = 1UL << 40;
            MyUtil.setPart(past);
            login = Open(null, null);
            Assert.Equal("ann", Find<TextBox>(login, "iname").Text);
            Assert.Empty(VendorServer.Dialogs(() => Find<Button>(login, "button_Login").PerformClick()));
            Assert.Equal(DialogResult.OK, login.DialogResult);
            // Removes the stored record so other tests do not inherit it.
            File.Delete(MyUtil.getdatadir() + "part");
        }

        [Fact]
        public void UpdateCheckUnpacksANewerPackageOnly()
        {
            // Lists version 67, newer than the 66 set below, so an update is offered.
            File.AppendAllText(Path.Combine(server.Data, "sw.txt"), "NEW_win_en_US,67,ui-66.zip\n");
            string cwd = Environment.CurrentDirectory;
            // The package is unpacked under the current directory, checked below at
            // server.Data/<md5>.
            Environment.CurrentDirectory = server.Data;
            try
            {
                MyUtil.setVer(66);
                FormUpdate fu = new FormUpdate("NEW_win_en_US", "win_en_US");
                List<string> texts = VendorServer.Dialogs(() => Application.Run(fu));
                Assert.True(fu.bexit);
                Assert.Contains(new System.Resources.ResourceManager(typeof(FormUpdate)).GetString("new_ui_2"), texts);
                string md5 = MyUtil.getMySW("NEW_win_en_US", 1).md5;
                Assert.True(File.Exists(Path.Combine(server.Data, md5, "setup.exe")));
                Assert.Equal(67, MyUtil.getVer());

                fu = new FormUpdate("BRIVOVIK_win_en_US", "win_en_US");
                Assert.Empty(VendorServer.Dialogs(() => Application.Run(fu)));
                Assert.False(fu.bexit);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }

        [Fact]
        public void FirmwareCheckFetchesANewerImageAndRefusesAWrongMd5()
        {
            Models m = new Models();
            m.hwid = "nda102_11";
            Assert.True(m.getNewFW(11, "BRIVOVIK_"));
            Assert.Equal(File.ReadAllBytes(Path.Combine(server.Data, "files/nda102_11-41.bin")), m.buf);
            Assert.Equal(0xF000u, m.newConfig[0]);
            // Asking from version 41, the file's own version, must report nothing newer.
            Assert.False(new Models { hwid = "nda102_11" }.getNewFW(41, "BRIVOVIK_"));

            MySW sw = MyUtil.getMySW("BRIVOVIK_nda102_11", 0);
            Assert.NotNull(MyUtil.DownloadBytes(sw.url, sw.md5));
            // A wrong md5 makes the download return null.
            Assert.Null(MyUtil.DownloadBytes(sw.url, "00000000000000000000000000000000"));
        }
    }
}
