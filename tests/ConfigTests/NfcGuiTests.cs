extern alias gui;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using G = gui::Config;

namespace ConfigTests
{
    /// <summary>
    /// A stand-in device started from stubs/ on a pseudo-terminal, listed as a serial port of this
    /// process (Mono's registry) under its own name until disposed.
    /// </summary>
    sealed class StandIn : IDisposable
    {
        readonly Process p;
        readonly string name;
        public readonly string Pty;

        public StandIn(string name, string script, string args)
        {
            this.name = name;
            p = Process.Start(new ProcessStartInfo("python3", Path.Combine(VendorServer.Root, "stubs", script) + " " + args) { UseShellExecute = false, RedirectStandardOutput = true });
            Pty = p.StandardOutput.ReadLine();
            Registry.LocalMachine.CreateSubKey(@"Hardware\DeviceMap\SerialComm").SetValue(name, Pty);
        }

        public void Signal(string signal = "USR1") { Process.Start("kill", "-" + signal + " " + p.Id).WaitForExit(); }

        public void Dispose()
        {
            Registry.LocalMachine.CreateSubKey(@"Hardware\DeviceMap\SerialComm").DeleteValue(name, false);
            p.Kill();
            p.WaitForExit();
        }

        /// <summary>Runs the form's timers until done() or the deadline, closing message boxes.</summary>
        public static bool Until(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            bool ok = false;
            VendorServer.Dialogs(() =>
            {
                while (!(ok = done()) && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            });
            return ok;
        }
    }

    public class NfcGuiTests : IClassFixture<VendorServer>
    {
        const ulong MENU_NFC = 1UL << 29, NFC_FIRST_SET = 1UL << 21;
        // NFC scanning and writing (29), feature parameters (42), the serial number in the A3 01
        // frame (25), which makes it the 29-byte frame a driver leaves; dim type AstroDim (33).
        const ulong Jobs = MENU_NFC | (1UL << 42) | (1UL << 25) | (1UL << 33);
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public NfcGuiTests(VendorServer server) { G.MyUtil.server = server.Url; }

        // A 512-byte tag holding a driver's A3 01 frame (model id, driver version 0x25), or none.
        string Tag(string name, ushort model)
        {
            byte[] tag = new byte[512];
            if (model != 0)
            {
                byte[] p = new byte[29];
                p[4] = (byte)(model >> 8); p[5] = (byte)model; p[16] = 0x25;
                ConfigCmdTests.Frame(0xA3, 0x01, p).CopyTo(tag, 0);
            }
            File.WriteAllBytes(Path.Combine(dir, name), tag);
            return Path.Combine(dir, name);
        }

        static G.PortNfc Port(G.FormMain fm)
        {
            return GuiTests.Get<System.Collections.Generic.List<G.PortNfc>>(fm, "lnfc").FirstOrDefault();
        }

        // The model id of the tag's A3 01 frame at byte 0, or -1 when there is none.
        static int Model(byte[] tag)
        {
            return tag[0] == 0x3A && tag[1] == 0xA3 && tag[2] == 0x01 ? tag[8] << 8 | tag[9] : -1;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AutoSetWritesTheConfigurationToEachNewTag(bool firstSet)
        {
            string[] tags = { Tag("t0", 258), Tag("t1", 258), Tag("t2", 259), Tag("blank", 0) };
            using (StandIn reader = new StandIn("nfcgui", "nfc_reader.py", string.Join(" ", tags) + " --timeout 120"))
            {
                G.FormMain fm = GuiTests.Open(Jobs | (firstSet ? NFC_FIRST_SET : 0));
                try
                {
                    // The reader is found and its first tag read; then the settings are chosen and
                    // auto-set armed, which waits for the next new tag.
                    Assert.True(StandIn.Until(() => Port(fm) != null && Port(fm).bFindDrv, 20));
                    G.PortNfc nfc = Port(fm);
                    GuiTests.Get<ComboBox>(fm, "drv_xh").SelectedIndex = 2;
                    GuiTests.Get<ComboBox>(fm, "dimtype").SelectedIndex = 0;
                    GuiTests.Get<ComboBox>(fm, "dimCurve").SelectedIndex = 0;
                    GuiTests.Get<CheckBox>(fm, "autoSet").Checked = true;
                    Assert.True(StandIn.Until(() => nfc.bReqFindDrv, 5));
                    // Each tag is written and auto-set re-armed; a refused tag is only read.
                    for (int i = 1; i < tags.Length; i++)
                    {
                        byte[] before = File.ReadAllBytes(tags[i]);
                        reader.Signal();
                        string uid = "E0040150A1B2C3D" + (4 + i);
                        StandIn.Until(() => nfc.bReqFindDrv && (!File.ReadAllBytes(tags[i]).SequenceEqual(before) || !firstSet && nfc.getUid() == uid), 15);
                    }
                    byte[] t1 = File.ReadAllBytes(tags[1]), t2 = File.ReadAllBytes(tags[2]), blank = File.ReadAllBytes(tags[3]);
                    // The A3 01 frame in place of the driver's, the other frames from block 0x48.
                    Assert.Equal(260, Model(t1));
                    Assert.Contains(Enumerable.Range(288, 200), k => t1[k] == 0x3A && t1[k + 1] == 0xA4 && t1[k + 2] == 0x17);
                    Assert.Equal(t1, t2);
                    Assert.Equal(firstSet ? 260 : -1, Model(blank));
                }
                finally
                {
                    fm.Close();
                }
            }
        }

        [Fact]
        public void ReadAndWriteByHandThroughTheReader()
        {
            string tag = Tag("t", 259);
            using (new StandIn("nfcgui", "nfc_reader.py", tag + " --timeout 60"))
            {
                G.FormMain fm = GuiTests.Open(Jobs);
                try
                {
                    // The tag is read on arrival and shown; read again by hand after a change.
                    Assert.True(StandIn.Until(() => Port(fm) != null && Port(fm).bFindDrv, 20));
                    ComboBox drv_xh = GuiTests.Get<ComboBox>(fm, "drv_xh");
                    Assert.Equal(1, drv_xh.SelectedIndex);
                    drv_xh.SelectedIndex = 0;
                    GuiTests.Click(GuiTests.Get<Button>(fm, "button_read_p"));
                    Assert.True(StandIn.Until(() => drv_xh.SelectedIndex == 1, 5));

                    drv_xh.SelectedIndex = 2;
                    GuiTests.Get<ComboBox>(fm, "dimtype").SelectedIndex = 0;
                    GuiTests.Get<ComboBox>(fm, "dimCurve").SelectedIndex = 0;
                    GuiTests.Click(GuiTests.Get<Button>(fm, "button_set_p"));
                    Assert.True(StandIn.Until(() => Model(File.ReadAllBytes(tag)) == 260, 10));

                    // Closed by hand, the reader's port stays closed until it is connected again.
                    System.IO.Ports.SerialPort sp = GuiTests.Get<System.IO.Ports.SerialPort>(GuiTests.Get<object>(GuiTests.Get<object>(Port(fm), "iNfc"), "iCom"), "serialPort1");
                    GuiTests.Click(GuiTests.Get<Button>(fm, "button_connect"));
                    Assert.False(StandIn.Until(() => sp.IsOpen, 2));
                    GuiTests.Click(GuiTests.Get<Button>(fm, "button_connect"));
                    Assert.True(sp.IsOpen);
                }
                finally
                {
                    fm.Close();
                }
            }
        }

        [Fact]
        public void AWriteTheReaderLeavesUnansweredFailsAndTheNextGoesThrough()
        {
            string tag = Tag("t", 259);
            using (StandIn reader = new StandIn("nfcgui", "nfc_reader.py", tag + " --timeout 90"))
            {
                G.FormMain fm = GuiTests.Open(Jobs);
                try
                {
                    Assert.True(StandIn.Until(() => Port(fm) != null && Port(fm).bFindDrv, 20));
                    RichTextBox log = GuiTests.Get<RichTextBox>(fm, "richTextBox1");
                    GuiTests.Get<ComboBox>(fm, "drv_xh").SelectedIndex = 2;
                    GuiTests.Get<ComboBox>(fm, "dimtype").SelectedIndex = 0;
                    GuiTests.Get<ComboBox>(fm, "dimCurve").SelectedIndex = 0;
                    // The A3 01 frame that writes the tag times out while the reader is stopped.
                    reader.Signal("STOP");
                    GuiTests.Click(GuiTests.Get<Button>(fm, "button_set_p"));
                    Assert.True(StandIn.Until(() => log.Text.Contains(DriverTests.Done(0xA017, false)), 30), log.Text);
                    Assert.Equal(259, Model(File.ReadAllBytes(tag)));
                    reader.Signal("CONT");
                    GuiTests.Click(GuiTests.Get<Button>(fm, "button_set_p"));
                    Assert.True(StandIn.Until(() => Model(File.ReadAllBytes(tag)) == 260, 15), log.Text);
                }
                finally
                {
                    fm.Close();
                }
            }
        }
    }
}
