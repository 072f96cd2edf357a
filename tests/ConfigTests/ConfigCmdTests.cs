using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Config;
using Xunit;

namespace ConfigTests
{
    public class ConfigCmdTests
    {
        /// <summary>
        /// Reads stay inside the 60 s wait below because ConfigCmd runs under timeout 50 when a tag
        /// is given.
        /// </summary>
        const string Uid = "E0040150A1B2C3D4"; // the uid of stubs/nfc_reader.py's tag
        /// <summary>
        /// A0 is 10 bytes, A4 is 7 and Other is 9.
        /// </summary>
        static readonly byte[] A0 = Frame(0xA0, 0x17, 1, 2, 3), A4 = Frame(0xA4, 0x17), Other = Frame(0xA3, 0x05, 7, 7);

        // A cfg file: 8-byte header (UI version, driver version, model id, port number), then
        // frames each followed by a port byte.
        internal static byte[] Frame(byte c1, byte c2, params byte[] payload)
        {
            // A frame is start byte, c1, c2, length, payload, checksum, CR, LF, so a 3-byte
            // payload makes 10 bytes.
            byte[] f = new byte[payload.Length + 7];
            f[0] = 0x3A; f[1] = c1; f[2] = c2; f[3] = (byte)payload.Length;
            // The checksum is the byte sum of c1, c2, the length and the payload, wrapping at 256;
            // the 0x3A start byte is not counted. For A0 17 with 1, 2, 3: 0xA0 + 0x17 + 3 + 6 =
            // 0xC0.
            byte cs = (byte)(c1 + c2 + payload.Length);
            for (int i = 0; i < payload.Length; i++) { f[4 + i] = payload[i]; cs += payload[i]; }
            f[4 + payload.Length] = cs; f[5 + payload.Length] = 0x0D; f[6 + payload.Length] = 0x0A;
            return f;
        }

        internal static byte[] Cfg(byte verDrv, ushort model, params byte[][] frames)
        {
            MemoryStream ms = new MemoryStream();
            // The model id is written high byte first, so 0x0102 gives 1, 2. The port number is 1,
            // and every frame below is followed by that port byte.
            ms.Write(new byte[] { 1, verDrv, (byte)(model >> 8), (byte)model, 1, 0, 0, 0 }, 0, 8);
            foreach (byte[] f in frames) { ms.Write(f, 0, f.Length); ms.WriteByte(1); }
            return ms.ToArray();
        }

        // A driver's A3 01 frame: 29 payload bytes, model id at 4-5, driver version at 16.
        static byte[] A301(byte verDrv, ushort model, byte fill)
        {
            byte[] p = Enumerable.Repeat(fill, 29).ToArray();
            p[4] = (byte)(model >> 8); p[5] = (byte)model; p[16] = verDrv;
            return Frame(0xA3, 0x01, p);
        }

        // A 512-byte tag memory holding the given frames from byte 0 and, if given, the frames
        // written from block 0x48 (byte 288) on.
        static byte[] Tag(byte[][] frames, params byte[][] from288)
        {
            byte[] tag = new byte[512];
            frames.SelectMany(f => f).ToArray().CopyTo(tag, 0);
            // Blocks are 4 bytes: 0x48 * 4 = 288.
            from288.SelectMany(f => f).ToArray().CopyTo(tag, 288);
            return tag;
        }

        // With a tag memory file, ConfigCmd runs through stubs/start-nfc-reader.sh with the
        // stand-in reader holding that tag.
        internal static string Run(string args, string registry = null, string tag = null)
        {
            ProcessStartInfo psi = tag == null ? new ProcessStartInfo("mono", "ConfigCmd.exe " + args)
                : new ProcessStartInfo("sh", VendorServer.Root + "/stubs/start-nfc-reader.sh " + tag + " timeout 50 mono ConfigCmd.exe " + args);
            psi.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            // Unless a registry is given, each run gets an empty registry directory, so runs share
            // no registry state.
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry ?? Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            using (Process p = Process.Start(psi))
            {
                // Output is read while waiting, so a child that fills the pipe cannot stall until
                // the timeout.
                Task<string> s = p.StandardOutput.ReadToEndAsync();
                bool exited = p.WaitForExit(60000);
                // A hung child is killed before the assertion fails, so it does not outlive the
                // test.
                if (!exited) p.Kill();
                Assert.True(exited);
                return s.Result;
            }
        }

        static (string output, byte[] tag) RunOnReader(byte[] cfg, byte[] tag)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            File.WriteAllBytes(Path.Combine(dir, "tag"), tag);
            File.WriteAllBytes(Path.Combine(dir, "x.cfg"), cfg);
            string output = Run(Path.Combine(dir, "x.cfg"), tag: Path.Combine(dir, "tag"));
            return (output, File.ReadAllBytes(Path.Combine(dir, "tag")));
        }

        [Fact]
        public void WritesTheCfgFramesFromBlock48AndItsA301FrameInPlaceOfTheTags()
        {
            // Frames other than A3 01 go from block 0x48 on; the A3 01 frame replaces the tag's own.
            byte[] a301 = A301(0x25, 0x0102, 0x11);
            // The tag's own A3 01 frame (fill 0) sits after Other. The cfg's frame (fill 0x11)
            // must land in the same place, while A0 and A4 go to byte 288.
            var r = RunOnReader(Cfg(0x25, 0x0102, A0, A4, a301), Tag(new[] { Other, A301(0x25, 0x0102, 0) }));
            Assert.Equal("OK " + Uid + "\n", r.output);
            Assert.Equal(Tag(new[] { Other, a301 }, A0, A4), r.tag);
        }

        [Fact]
        public void ACfgForAnotherModelLeavesTheTagAlone()
        {
            byte[] tag = Tag(new[] { A301(0x25, 0x0102, 0) });
            // The cfg's model 0x0103 differs from the tag's 0x0102.
            var r = RunOnReader(Cfg(0x25, 0x0103, A0, A4, A301(0x25, 0x0103, 0x11)), tag);
            Assert.Equal("ER " + Uid + "\n", r.output);
            Assert.Equal(tag, r.tag);
        }

        [Fact]
        public void WithTheBlankTagLicenceAnA301FrameIsAppendedAfterTheTagsFrames()
        {
            // Licence bit 0x200000: a tag without an A3 01 frame is taken, as driver version 0, model 0.
            // ConfigCmd reads the part record from data/ beside it, the tests' own.
            MyUtil.setPart(new Parts(0, "k") { jobs = 0x200000 });
            try
            {
                byte[] a301 = A301(0, 0, 0x11);
                var r = RunOnReader(Cfg(0, 0, A0, A4, a301), Tag(new[] { Other }));
                Assert.Equal("OK " + Uid + "\n", r.output);
                Assert.Equal(Tag(new[] { Other, a301 }, A0, A4), r.tag);
            }
            finally
            {
                // The part record is removed even when an assertion fails, so the licence does not
                // reach later tests.
                File.Delete(MyUtil.getdatadir() + "part");
            }
        }

        [Fact]
        public void StartReportsUsageAndErrors()
        {
            Assert.Contains("Usage", Run(""));
            Assert.Contains("missing.cfg cfg file error", Run("missing.cfg"));
            string empty = Path.GetTempFileName();
            // GetTempFileName leaves an empty file.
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
            // With a 2-byte payload the checksum is at byte 6.
            bad[6]++; // checksum off
            byte[] cfg = Cfg(0x25, 0x0102, Frame(0xA0, 0x17, 1, 2, 3), bad, Frame(0xA4, 0x17));
            byte[] buf = new byte[cfg.Length + 8];
            Array.Copy(cfg, buf, cfg.Length);

            int offset = 8;
            Assert.Equal(10, cmd.findCmd(buf, ref offset, cfg.Length));
            Assert.Equal(8, offset);
            // The first frame is 10 bytes and a port byte follows it, so the search resumes at 18.
            // It skips the broken 9-byte frame at 19 and its port byte, and finds the A4 frame at
            // 29.
            offset += 10;
            Assert.Equal(7, cmd.findCmd(buf, ref offset, cfg.Length));
            Assert.Equal(8 + 11 + 10, offset);
            offset += 7;
            // After the 7-byte A4 frame and its port byte the offset is 36. With no frame left,
            // findCmd returns 0 and moves the offset to the end, 37.
            Assert.Equal(0, cmd.findCmd(buf, ref offset, cfg.Length));
            Assert.Equal(cfg.Length, offset);

            Assert.True(cmd.checkFrame(buf, 8, 10));
            // A length one short of the frame's 10 bytes is refused.
            Assert.False(cmd.checkFrame(buf, 8, 9));
        }
    }
}
