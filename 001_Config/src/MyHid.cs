using System;
using System.Collections.Generic;
using System.Diagnostics;
using HidSharp;

namespace Config
{
    /// <summary>
    /// One USB HID adapter (DALI 0x04CC:0x0802, DMX 0x04CC:0x0803) reached through HidSharp.
    /// Frames travel raw in the reports: report id 0, then the frame bytes, the last report
    /// padded with zeros. A read puts the reports back together into one frame, found by its
    /// start byte (0x3A driver frame, 0x7E widget frame) and the length in its header.
    /// No call throws: a missing or lost device gives an empty list, false, or 0.
    /// </summary>
    public class MyHid
    {
        public List<string> lhid = new List<string>();
        public bool bfindHid = false;
        public int txLen = 0;
        public int rxLen = 0;
        public string msg = "";
        public int bmsg = 0;

        private int pid;
        private int vid;
        private string inText;
        private string outText;
        private bool bdebug;
        private bool bclosed = false;
        private string hidPath;
        private HidStream stream;
        // Report lengths as HidSharp gives them, report id byte included.
        private int outLen = 0;
        private int inLen = 0;
        // Bytes of the last report that follow the frame just returned.
        private List<byte> rxq = new List<byte>();

        public MyHid(int pid, int vid, string inText, string outText, bool debug)
        {
            this.pid = pid;
            this.vid = vid;
            this.inText = inText;
            this.outText = outText;
            this.bdebug = debug;
        }

        /// <summary>
        /// Fills lhid with the paths of the adapters that have both an input and an output report.
        /// </summary>
        public List<string> getlhid()
        {
            lhid.Clear();
            try
            {
                foreach (HidDevice dev in DeviceList.Local.GetHidDevices(vid, pid))
                {
                    try
                    {
                        if (dev.GetMaxOutputReportLength() > 1 && dev.GetMaxInputReportLength() > 1
                            && !lhid.Contains(dev.DevicePath))
                            lhid.Add(dev.DevicePath);
                    }
                    catch (Exception ex)
                    {
                        Debug.Write(ex.Message + "\n");
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Write(ex.Message + "\n");
            }
            return lhid;
        }

        /// <summary>
        /// Selects the adapter by path; OpenTheHid opens it.
        /// </summary>
        public void StartScan(string path)
        {
            CloseHid();
            hidPath = path;
            bclosed = false;
        }

        /// <summary>
        /// Returns true when the adapter is open, opening it if needed. Without a path the first
        /// adapter found is taken. The in text is posted once per opening.
        /// </summary>
        public bool OpenTheHid()
        {
            if (bclosed)
                return false;
            if (bfindHid && stream != null)
                return true;
            try
            {
                foreach (HidDevice dev in DeviceList.Local.GetHidDevices(vid, pid))
                {
                    if (hidPath != null && !string.Equals(dev.DevicePath, hidPath, StringComparison.OrdinalIgnoreCase))
                        continue;
                    outLen = dev.GetMaxOutputReportLength();
                    inLen = dev.GetMaxInputReportLength();
                    HidStream hs;
                    if (!dev.TryOpen(out hs))
                        continue;
                    txLen = outLen - 1;
                    rxLen = inLen - 1;
                    hs.WriteTimeout = 500;
                    stream = hs;
                    hidPath = dev.DevicePath;
                    rxq.Clear();
                    bfindHid = true;
                    setMsg(inText, true);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Debug.Write(ex.Message + "\n");
            }
            return false;
        }

        /// <summary>
        /// Closes the stream; the out text is posted only if the adapter was open.
        /// </summary>
        public void CloseHid()
        {
            bool bwas = bfindHid;
            bfindHid = false;
            try
            {
                if (stream != null)
                    stream.Close();
            }
            catch (Exception ex)
            {
                Debug.Write(ex.Message + "\n");
            }
            stream = null;
            rxq.Clear();
            if (bwas)
                setMsg(outText, true);
        }

        /// <summary>
        /// Closes for good: OpenTheHid stays false until the next StartScan.
        /// </summary>
        public void Close()
        {
            CloseHid();
            bclosed = true;
            lhid.Clear();
        }

        /// <summary>
        /// Sends len bytes in as many output reports as needed and returns the bytes sent (len
        /// when all went out). Input still waiting from earlier exchanges is dropped first, so the
        /// next read returns the answer to this frame.
        /// </summary>
        public int write(byte[] buf, int offset, int len)
        {
            int n = 0;
            int k;
            if (!bfindHid || stream == null || outLen < 2)
                return 0;
            try
            {
                drain();
                byte[] report = new byte[outLen];
                while (n < len)
                {
                    k = Math.Min(outLen - 1, len - n);
                    Array.Clear(report, 0, outLen);
                    Array.Copy(buf, offset + n, report, 1, k);
                    stream.Write(report, 0, outLen);
                    n += k;
                }
            }
            catch (Exception ex)
            {
                lost(ex);
            }
            return n;
        }

        /// <summary>
        /// Waits up to ms for one whole frame and copies it to buf (at most len bytes). Returns
        /// its length, or 0 on timeout; a partly received frame is dropped.
        /// </summary>
        public int read(byte[] buf, int offset, int len, int ms)
        {
            byte[] frame = new byte[4];
            int n = 0;
            int flen = 0;
            int left, rlen, i;
            if (!bfindHid || stream == null || inLen < 2)
                return 0;
            try
            {
                Stopwatch sw = Stopwatch.StartNew();
                byte[] report = new byte[inLen];
                while (true)
                {
                    while (rxq.Count > 0)
                    {
                        byte b = rxq[0];
                        rxq.RemoveAt(0);
                        // Padding and stray bytes before a start byte are skipped.
                        if (n == 0 && b != 0x3A && b != 0x7E)
                            continue;
                        frame[n++] = b;
                        if (n == 4)
                        {
                            flen = frameLen(frame);
                            Array.Resize(ref frame, flen);
                        }
                        if (n == flen)
                        {
                            i = Math.Min(flen, Math.Min(len, buf.Length - offset));
                            Array.Copy(frame, 0, buf, offset, i);
                            return i;
                        }
                    }
                    left = ms - (int)sw.ElapsedMilliseconds;
                    if (left <= 0)
                        return 0;
                    stream.ReadTimeout = left;
                    rlen = stream.Read(report, 0, inLen);
                    for (i = 1; i < rlen; i++)
                        rxq.Add(report[i]);
                }
            }
            catch (TimeoutException)
            {
            }
            catch (Exception ex)
            {
                lost(ex);
            }
            return 0;
        }

        /// <summary>
        /// Whole length from the first 4 bytes. Driver frame 3A c1 c2 n ... cs 0D 0A: n + 7.
        /// Widget 7E label len(2) data crc(2) E7: len + 7, or len + 5 when there is no CRC (ASCII
        /// or empty), as MyRdm.checkWidget reads it.
        /// </summary>
        private int frameLen(byte[] f)
        {
            uint u;
            if (f[0] == 0x3A)
                return f[3] + 7;
            MyUtil.buf2val(f, 2, 2, out u);
            if (f[1] == (byte)LABEL_MSG.LABEL_ASCII_REQ || u == 0)
                return (int)u + 5;
            return (int)u + 7;
        }

        /// <summary>
        /// Reads away reports already waiting, at most 64 of them.
        /// </summary>
        private void drain()
        {
            rxq.Clear();
            byte[] report = new byte[inLen];
            stream.ReadTimeout = 1;
            try
            {
                for (int i = 0; i < 64; i++)
                    stream.Read(report, 0, inLen);
            }
            catch (TimeoutException)
            {
            }
        }

        /// <summary>
        /// A timeout only fails the call; any other error means the adapter is gone.
        /// </summary>
        private void lost(Exception ex)
        {
            Debug.Write(ex.Message + "\n");
            setMsg(ex.Message, false);
            if (!(ex is TimeoutException))
                CloseHid();
        }

        /// <summary>
        /// The in/out texts replace the pending message; other text is kept only in debug mode
        /// and is appended.
        /// </summary>
        private void setMsg(string str, bool bnotice)
        {
            if (bnotice)
            {
                msg = str;
            }
            else
            {
                if (!bdebug)
                    return;
                msg = (bmsg > 0) ? msg + "; " + str : str;
            }
            bmsg++;
        }
    }
}
