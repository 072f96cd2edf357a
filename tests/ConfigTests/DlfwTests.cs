extern alias gui;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using G = gui::Config;

namespace ConfigTests
{
    /// <summary>
    /// Firmware updates through MyDlfw's bootloader protocol, against the bootloaders of the
    /// stand-ins: stubs/driver.py held in its bootloader, and stubs/nfc_reader.py's.
    /// </summary>
    public class DlfwTests : IClassFixture<VendorServer>
    {
        // System page (39), feature parameters (42), driver firmware update (26), a dim type (33).
        const ulong Jobs = (1UL << 39) | (1UL << 42) | (1UL << 26) | (1UL << 33);
        readonly VendorServer server;
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public DlfwTests(VendorServer server) { this.server = server; G.MyUtil.server = server.Url; }

        byte[] Firmware(string name) { return File.ReadAllBytes(Path.Combine(server.Data, "files", name)); }

        // Runs the update the button starts until the form ends it; returns the log window's text.
        static string Update(G.FormMain fm, string button)
        {
            GuiTests.Click(GuiTests.Get<Button>(fm, button));
            Assert.True(GuiTests.Get<bool>(fm, "bNewFW"));
            Assert.True(StandIn.Until(() => !GuiTests.Get<bool>(fm, "bNewFW"), 30));
            string log = GuiTests.Get<RichTextBox>(fm, "richTextBox1").Text;
            Assert.Contains(GuiTests.Rs.GetString("dlfwp") + "0%", log);
            return log;
        }

        [Theory]
        [InlineData("", true)]
        [InlineData("--boot-version 0x12", false)]
        [InlineData("--boot-id 00B05721", false)]
        public void DriverFirmwareIsWrittenThroughTheBootloader(string boot, bool ok)
        {
            // A driver held in its bootloader is not found by the scan: its port is picked from
            // the list of serial ports and the model (hwid nda102_11: bootloader 0x11) given; the
            // version box keeps its 2.3, and the server has 4.1.
            string image = Path.Combine(dir, "drv.bin");
            using (StandIn drv = new StandIn("drvboot", "driver.py", "--boot " + image + " --timeout 60 " + boot))
            {
                G.FormMain fm = GuiTests.Open(Jobs);
                try
                {
                    ComboBox port = GuiTests.Get<ComboBox>(fm, "comboBox1");
                    Assert.True(StandIn.Until(() => port.Items.Contains(drv.Pty), 10));
                    port.SelectedItem = drv.Pty;
                    GuiTests.Get<ComboBox>(fm, "drv_xh").SelectedIndex = 0;
                    TextBox fwversion = GuiTests.Get<TextBox>(fm, "fwversion");
                    GuiTests.Get<TabControl>(fm, "tabControl1").SelectedTab = GuiTests.Get<TabPage>(fm, "tp_system");
                    Assert.True(GuiTests.Get<Button>(fm, "bt_newDriverFW").Enabled);

                    string log = Update(fm, "bt_newDriverFW");
                    Assert.Contains(GuiTests.Rs.GetString(ok ? "dlfw_s" : "dlfw_f"), log);
                    Assert.Equal(ok, log.Contains(GuiTests.Rs.GetString("dlfwp") + "100%"));
                    byte[] fw = Firmware("nda102_11-41.bin");
                    Assert.Equal(ok, File.Exists(image) && File.ReadAllBytes(image).SequenceEqual(fw.Take(fw.Length - 16)));
                    if (ok) Assert.Equal("4.1", fwversion.Text);
                }
                finally
                {
                    fm.Close();
                }
            }
        }

        [Theory]
        [InlineData("", true, "en-US")]
        [InlineData("", true, "de-DE")]
        [InlineData("--boot-id A55A0104", false, "en-US")]
        public void ReaderFirmwareIsWrittenThroughItsBootloader(string boot, bool ok, string culture)
        {
            // The reader (Fw V1.2, hwid f103_10: bootloader 0x10) is found, rebooted into its
            // bootloader and given the server's 1.3, also where a comma is the decimal separator.
            string tag = Path.Combine(dir, "tag"), image = tag + ".fw";
            System.Globalization.CultureInfo was = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(culture);
            using (new StandIn("nfcboot", "nfc_reader.py", tag + " --timeout 60 " + boot))
            {
                G.FormMain fm = GuiTests.Open(Jobs | (1UL << 29));
                try
                {
                    ComboBox port = GuiTests.Get<ComboBox>(fm, "comboBox1");
                    Assert.True(StandIn.Until(() => port.Text == "NFC0", 10));

                    string log = Update(fm, "bt_newReaderFW");
                    Assert.Contains(GuiTests.Rs.GetString(ok ? "dlfw_s" : "dlfw_f"), log);
                    Assert.Equal(ok, log.Contains(GuiTests.Rs.GetString("dlfwp") + "100%"));
                    Assert.Equal(ok, File.Exists(image) && File.ReadAllBytes(image).SequenceEqual(Firmware("f103_10-13.bin")));
                }
                finally
                {
                    fm.Close();
                    Thread.CurrentThread.CurrentCulture = was;
                }
            }
        }

        static bool Call(object o, string method, params object[] args)
        {
            return (bool)o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        // A bootloader's reply to a request: the request's byte sum, the packet index, data; on
        // a driver's line after the echo of the request.
        static byte[] Reply(byte[] req, uint index, bool echo, params byte[] data)
        {
            byte[] a = new byte[16];
            BitConverter.GetBytes((ushort)req.Sum(b => b)).CopyTo(a, 0);
            BitConverter.GetBytes(index).CopyTo(a, 4);
            data.CopyTo(a, 8);
            return echo ? req.Concat(a).ToArray() : a;
        }

        static uint Index(byte[] req) { return BitConverter.ToUInt32(req, 4); }

        [Fact]
        public void RequestsAre64ByteFramesAndARepliesSumAndIndexMustMatch()
        {
            using (PtyPeer dev = new PtyPeer())
            using (SerialPort sp = new SerialPort(dev.Path, 4800))
            {
                G.MyDlfw dl = new G.MyDlfw(sp, new uint[4], G.DlfwType.DLFW_DRIVER);
                // Command word and packet index little-endian, then payload and zero padding.
                dev.Reply = q => Reply(q, 0, true, 0x20, 0x57, 0xB0, 0);
                Assert.True(Call(dl, "CMD_Connect"));
                Assert.Equal(new byte[] { 0x5A, 0xA5, 0, 0xAE }.Concat(new byte[60]), dev.Requests[0]);
                Assert.True(Call(dl, "SyncPackno"));
                Assert.Equal(new byte[] { 0x5A, 0xA5, 0, 0xA4, 0x55, 0xAA, 0x55, 0xAA, 0x55, 0xAA, 0x55, 0xAA }.Concat(new byte[52]), dev.Requests[1]);

                // A reply answers with the request's sum and its index plus one.
                object[] ver = { (byte)0 };
                dev.Reply = q => Reply(q, Index(q) + 1, true, 0x11);
                Assert.True(Call(dl, "ReadVersion", ver));
                Assert.Equal((byte)0x11, ver[0]);
                Assert.Equal(0xAA55AA57u, Index(dev.Requests[2]));
                dev.Reply = q =>
                {
                    byte[] a = Reply(q, Index(q) + 1, true, 0x11);
                    a[64]++;
                    return a;
                };
                Assert.False(Call(dl, "ReadVersion", ver));
                dev.Reply = q => Reply(q, Index(q), true, 0x11);
                Assert.False(Call(dl, "ReadVersion", ver));
                // A driver's reply without the echo is too short; a reader's has none.
                dev.Reply = q => Reply(q, Index(q) + 1, false, 0x11);
                Assert.False(Call(dl, "ReadVersion", ver));
                dl.init(sp, new uint[4], G.DlfwType.DLFW_READER);
                Assert.True(Call(dl, "ReadVersion", ver));
            }
        }

        [Fact]
        public void AChunkThatFailsIsSentAgainAfterTheResend()
        {
            using (PtyPeer dev = new PtyPeer())
            using (SerialPort sp = new SerialPort(dev.Path, 4800))
            {
                // A reader's update past its first 48-byte chunk; the next chunk's reply is wrong.
                G.MyDlfw dl = new G.MyDlfw(sp, new uint[4], G.DlfwType.DLFW_READER);
                typeof(G.MyDlfw).GetField("dlfwSta", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dl, G.DlfwSta.STA_TX_NEXT_APROM);
                typeof(G.MyDlfw).GetField("m_EndAddr", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dl, 48u);
                bool fail = true;
                dev.Reply = q =>
                {
                    byte[] a = Reply(q, Index(q) + 1, false);
                    if (q[3] == 0xA7 && fail) { fail = false; a[0]++; }
                    return a;
                };
                for (int i = 0; i < 10 && dl.Dlfw(Enumerable.Range(0, 160).Select(b => (byte)b).ToArray(), 0); i++) { }
                Assert.Equal(G.DlfwSta.STA_OK, GuiTests.Get<G.DlfwSta>(dl, "dlfwSta"));
                // Bytes 48-103 twice, around the resend, then 104-159.
                List<byte[]> data = dev.Requests.Where(q => q[3] == 0xA7).Select(q => q.Skip(8).ToArray()).ToList();
                Assert.Equal(new[] { 48, 48, 104 }, data.Select(d => (int)d[0]));
                Assert.Equal(0xFF, dev.Requests[1][3]);
            }
        }

        [Fact]
        public void AnImageLargerThanTheDriverHoldsIsRefusedUnwritten()
        {
            // The driver's size is the low 15 bits of config word 1 (here 0x400 bytes); the image
            // is sent without its 16-byte trailer.
            string image = Path.Combine(dir, "drv.bin");
            using (StandIn drv = new StandIn("drvsize", "driver.py", "--boot " + image + " --timeout 30"))
            using (SerialPort sp = new SerialPort(drv.Pty, 4800))
            {
                G.MyDlfw dl = new G.MyDlfw(sp, new uint[] { 0xF000, 0x400, 0, 0 }, G.DlfwType.DLFW_DRIVER);
                for (int i = 0; i < 100 && dl.Dlfw(new byte[0x400 + 16 + 1], 0x11); i++) { }
                Assert.Equal(G.DlfwSta.STA_ERROR, GuiTests.Get<G.DlfwSta>(dl, "dlfwSta"));
                Assert.Equal(0x400u, GuiTests.Get<uint>(dl, "m_uAPROM_Size"));
                Assert.Empty(File.ReadAllBytes(image));
            }
        }
    }

    /// <summary>
    /// A pseudo-terminal whose other end the test plays: each 64-byte request read from it is
    /// kept and answered with Reply(request).
    /// </summary>
    sealed class PtyPeer : IDisposable
    {
        [DllImport("libc")] static extern int openpty(out int master, out int slave, IntPtr name, IntPtr termp, IntPtr winp);
        [DllImport("libc")] static extern IntPtr ttyname(int fd);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] t);
        [DllImport("libc")] static extern int tcsetattr(int fd, int when, byte[] t);
        [DllImport("libc")] static extern void cfmakeraw(byte[] t);
        [DllImport("libc")] static extern IntPtr read(int fd, byte[] b, IntPtr n);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] b, IntPtr n);
        [DllImport("libc")] static extern int close(int fd);
        readonly int master, slave;
        readonly Thread thread;
        public readonly string Path;
        public readonly List<byte[]> Requests = new List<byte[]>();
        public volatile Func<byte[], byte[]> Reply;

        public PtyPeer()
        {
            openpty(out master, out slave, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            byte[] t = new byte[256];
            tcgetattr(slave, t);
            cfmakeraw(t);
            tcsetattr(slave, 0, t);
            Path = Marshal.PtrToStringAnsi(ttyname(slave));
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        void Serve()
        {
            List<byte> req = new List<byte>();
            byte[] b = new byte[64];
            int n;
            while ((n = (int)read(master, b, (IntPtr)(64 - req.Count))) > 0)
            {
                req.AddRange(b.Take(n));
                if (req.Count < 64) continue;
                byte[] q = req.ToArray();
                req.Clear();
                lock (Requests) Requests.Add(q);
                byte[] a = Reply(q);
                write(master, a, (IntPtr)a.Length);
            }
            close(master);
        }

        // The master reads end once no one holds the terminal open.
        public void Dispose()
        {
            close(slave);
            thread.Join(2000);
        }
    }
}
