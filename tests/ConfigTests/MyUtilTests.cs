using System;
using System.Collections;
using System.IO;
using Config;
using Xunit;

namespace ConfigTests
{
    public class MyUtilTests
    {
        [Fact]
        public void ValuesRoundTripBigEndianThroughBuffers()
        {
            byte[] buf = new byte[16];
            // Six bytes big-endian from offset 1. Returns the next offset, 1 + 6 = 7. Bytes 0 and
            // 7 stay 0.
            Assert.Equal(7, MyUtil.val2buf(buf, 1, 6, 0x5aa7112233ccUL));
            Assert.Equal(new byte[] { 0, 0x5a, 0xa7, 0x11, 0x22, 0x33, 0xcc, 0 }, new ArraySegment<byte>(buf, 0, 8));
            ulong l;
            Assert.Equal(7, MyUtil.buf2val(buf, 1, 6, out l));
            Assert.Equal(0x5aa7112233ccUL, l);
            uint u;
            // Two bytes from offset 1 give 0x5aa7.
            MyUtil.buf2val(buf, 1, 2, out u);
            Assert.Equal(0x5aa7u, u);
            // Returns 12, the offset 10 plus the 2 bytes copied.
            Assert.Equal(12, MyUtil.buf2buf(buf, 10, buf, 1, 2));
            // Only the first n bytes are compared, so differing third bytes count only when n is
            // 3.
            Assert.True(MyUtil.isEqual(new byte[] { 0x5a, 0xa7, 1 }, new byte[] { 0x5a, 0xa7, 2 }, 2));
            Assert.False(MyUtil.isEqual(new byte[] { 0x5a, 0xa7, 1 }, new byte[] { 0x5a, 0xa7, 2 }, 3));
        }

        [Fact]
        public void RdmPacketsCarryAChecksumThatCheckRdmVerifies()
        {
            // The checksum is a plain byte sum from offset 1 for 3 bytes: 0xff + 0xff + 0x02 =
            // 0x200 = 0x0101 + 0xff. Byte 0 is left out.
            Assert.Equal(0x0101 + 0xff, MyUtil.getCRC16(new byte[] { 0xff, 0xff, 0xff, 0x02 }, 1, 3));
            // A reply built like a request with the ids swapped and the command class + 1.
            byte[] req = new byte[64];
            int n = MyRdm.msg2rdm(MyRdm.RC_GET_COMMAND, MyRdm.E120_DEVICE_INFO, 0x123456789abcUL, req, new byte[0], 0, 0);
            byte[] rep = (byte[])req.Clone();
            // The destination UID sits at 3 and the source at 9, so the ids trade places.
            MyUtil.val2buf(rep, 3, 6, MyRdm.suid);
            MyUtil.val2buf(rep, 9, 6, 0x123456789abcUL);
            rep[16] = 0x00; // response type ACK
            rep[20] = MyRdm.RC_GET_COMMAND + 1;
            // Recomputed after the edits over every byte before it, into the last two bytes.
            MyUtil.val2buf(rep, n - 2, 2, MyUtil.getCRC16(rep, 0, n - 2));
            Assert.True(MyRdm.checkRdm(MyRdm.RC_GET_COMMAND, MyRdm.E120_DEVICE_INFO, 0x123456789abcUL, rep, 0, n));
            // Changed after the checksum was written, so checkRdm has to refuse the reply.
            rep[22]++;
            Assert.False(MyRdm.checkRdm(MyRdm.RC_GET_COMMAND, MyRdm.E120_DEVICE_INFO, 0x123456789abcUL, rep, 0, n));
        }

        [Fact]
        public void ResistanceTableIsWrittenAsACArray()
        {
            string f = Path.GetTempFileName();
            new MyRT().create_file(f, "rt", new double[] { 12500.4, 2 }, 2, "unit:8");
            // Values are written as whole numbers, and the note goes inside a C comment.
            Assert.StartsWith("#include \t\"Common.h\"\n/* unit:8*/\nconst UINT16 rt[]={\n \t \t \t12500,\t2,\n};", File.ReadAllText(f));
        }

        [Fact]
        public void TextsConvertWithZeroForWhatIsNoNumber()
        {
            Assert.Equal(1200, MyUtil.ToUInt16("1200"));
            // 48.9 gives 48: the fraction is dropped, not rounded.
            Assert.Equal(48, MyUtil.ToUInt16(48.9m));
            Assert.Equal(0, MyUtil.ToUInt16(""));
            // 70000 is above 65535 and gives 0, not the wrapped 4464.
            Assert.Equal(0, MyUtil.ToUInt16("70000"));
            Assert.Equal(-3, MyUtil.ToInt("-3"));
            Assert.Equal(0, MyUtil.ToInt("x"));
            Assert.Equal(0, MyUtil.ToDouble(null));
            Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", MyUtil.getMD5(""));
        }

        [Fact]
        public void PartRecordIsKeptAndRejectedWhenTampered()
        {
            Parts p = new Parts(0, "k");
            p.pname = "ann";
            p.ppw = MyUtil.getMD5("pw");
            p.jobs = 1UL << 40;
            p.uid = 3;
            p.gapp = "win_en_US";
            MyUtil.setPart(p);
            Parts q = MyUtil.getPart();
            Assert.Equal("ann", q.pname);
            Assert.Equal(1UL << 40, q.jobs);
            Assert.Equal(3, q.uid);
            // false for the record as written. Editing jobs (1 << 40 = 1099511627776) by one, or
            // deleting the file, makes it true.
            Assert.False(q.check_state(8u));

            string file = MyUtil.getdatadir() + "part";
            File.WriteAllText(file, File.ReadAllText(file).Replace(",1099511627776,", ",1099511627777,"));
            Assert.True(MyUtil.getPart().check_state(8u));
            File.Delete(file);
            Assert.True(MyUtil.getPart().check_state(8u));
        }

        [Fact]
        public void VersionModelCacheAndLogRoundTrip()
        {
            MyUtil.setVer(57);
            Assert.Equal(57, MyUtil.getVer());

            Models m = new Models();
            m.mname = "LD-40W";
            m.iomax = 1050;
            m.uomax = 42000;
            ArrayList l = new ArrayList { m };
            MyUtil.setclmod(l);
            ArrayList r = new ArrayList { new Models() };
            // Returns the number of models read back, and fills r in place.
            Assert.Equal(1, MyUtil.getclmod(r));
            Assert.Equal(m.getstring(), ((Models)r[0]).getstring());

            // Called first, so the entries below are counted on their own. Afterwards
            // log2str(false) gives "[]".
            MyUtil.log2str(true);
            MyUtil.wrLog("a");
            // The repeated "a" is expected as one entry with num 2.
            MyUtil.wrLog("a");
            MyUtil.wrLog("b");
            string s = MyUtil.log2str(true);
            Assert.Contains("\"num\":2", s);
            Assert.Contains("\"linfo\":\"b\"", s);
            Assert.Equal("[]", MyUtil.log2str(false));
        }
    }
}
