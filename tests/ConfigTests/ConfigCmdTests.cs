using System;
using System.Diagnostics;
using System.IO;
using Config;
using Xunit;

namespace ConfigTests
{
    public class ConfigCmdTests
    {
        // A cfg file: 8-byte header (UI version, driver version, model id, port number), then
        // frames each followed by a port byte.
        internal static byte[] Frame(byte c1, byte c2, params byte[] payload)
        {
            byte[] f = new byte[payload.Length + 7];
            f[0] = 0x3A; f[1] = c1; f[2] = c2; f[3] = (byte)payload.Length;
            byte cs = (byte)(c1 + c2 + payload.Length);
            for (int i = 0; i < payload.Length; i++) { f[4 + i] = payload[i]; cs += payload[i]; }
            f[4 + payload.Length] = cs; f[5 + payload.Length] = 0x0D; f[6 + payload.Length] = 0x0A;
            return f;
        }

        internal static byte[] Cfg(byte verDrv, ushort model, params byte[][] frames)
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(new byte[] { 1, verDrv, (byte)(model >> 8), (byte)model, 1, 0, 0, 0 }, 0, 8);
            foreach (byte[] f in frames) { ms.Write(f, 0, f.Length); ms.WriteByte(1); }
            return ms.ToArray();
        }

        internal static string Run(string args, string registry = null)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "ConfigCmd.exe " + args);
            psi.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry ?? Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            using (Process p = Process.Start(psi))
            {
                string s = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(60000));
                return s;
            }
        }

        [Fact]
        public void StartReportsUsageAndErrors()
        {
            Assert.Contains("Usage", Run(""));
            Assert.Contains("missing.cfg cfg file error", Run("missing.cfg"));
            string empty = Path.GetTempFileName();
            Assert.Contains("cfg data error", Run(empty));
            string cfg = Path.GetTempFileName();
            File.WriteAllBytes(cfg, Cfg(0x25, 0x0102, Frame(0xA0, 0x17, 1, 2, 3)));
            Assert.Contains("no nfc port", Run(cfg));
        }

        [Fact]
        public void FindCmdWalksTheFramesOfACfgAndSkipsBrokenOnes()
        {
            MyCmd cmd = new MyCmd(false);
            byte[] bad = Frame(0xA0, 0x01, 9, 9);
            bad[6]++; // checksum off
            byte[] cfg = Cfg(0x25, 0x0102, Frame(0xA0, 0x17, 1, 2, 3), bad, Frame(0xA4, 0x17));
            byte[] buf = new byte[cfg.Length + 8];
            Array.Copy(cfg, buf, cfg.Length);

            int offset = 8;
            Assert.Equal(10, cmd.findCmd(buf, ref offset, cfg.Length));
            Assert.Equal(8, offset);
            offset += 10;
            Assert.Equal(7, cmd.findCmd(buf, ref offset, cfg.Length));
            Assert.Equal(8 + 11 + 10, offset);
            offset += 7;
            Assert.Equal(0, cmd.findCmd(buf, ref offset, cfg.Length));
            Assert.Equal(cfg.Length, offset);

            Assert.True(cmd.checkFrame(buf, 8, 10));
            Assert.False(cmd.checkFrame(buf, 8, 9));
        }
    }
}
