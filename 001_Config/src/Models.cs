/*
 * Holds one device model's parameters, fills them from a positional string array, and writes them
 * back as one comma-joined line in the same field order. It also turns underscore-separated fields
 * into numeric tables and DMX settings. A firmware update runs in three steps. getNewFW looks up
 * an image for guser plus hwid, downloads it into buf and reads an optional 16-byte trailer into
 * newConfig. initDlfw binds a MyDlfw loader to a serial port and derives the boot version from
 * hwid. dlfw then sends buf and reports progress, so the other two steps must run first.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace Config
{
    /// <summary>
    /// Only the [DataMember] properties are serialized by the data contract serializer. The
    /// firmware buffer, version, md5, boot version and DMX properties carry no attribute, so they
    /// are left out.
    /// </summary>
    [DataContract]
    public class Models
    {
        /// <summary>
        /// Created by the first initDlfw call and re-initialised on later calls. dlfw needs it to
        /// be set.
        /// </summary>
        private MyDlfw idlfw;
        /// <summary>
        /// Four words handed to MyDlfw. getNewFW writes only entries 0 and 1 from the firmware
        /// trailer.
        /// </summary>
        public uint[] newConfig;
        private int _mid;
        private string _mname;//16;
        private int _iomax;//4;
        private int _iomin;//4;
        private int _uomax;//4;
        private int _uomin;//4;
        private int _por;
        private int _tdc;
        private ulong _jobs;//8
        private int _life;
        private int _sta;//4;
        private int _uid;// 4;
        private ulong _gtin;//8
        private int _ipwm;
        private int _npot;
        private int _rmin;
        private int _adcdiv;
        private string _hwid;
        private string _ir2k;
        private string _iok;
        private string _vok;
        private string _v10k;
        private int _pir;
        private string _kpi;
        private string _kpf;
        private string _vik;
        private uint _dbhw;
        private uint _dblw;
        private uint _kocv;
        private uint _nout;
        private string _dmx;
        /// <summary>
        /// Downloaded image, including the 16-byte trailer when one was found. fwlen says how many
        /// leading bytes are firmware.
        /// </summary>
        private byte[] _buf;
        private int _ver;
        private string _md5;
        private string _ver_boot;
        private int _nver_boot;
        private int _fwlen;
        /// <summary>
        /// These five DMX values are filled by dmx2para from the dmx string, not set from separate
        /// fields of the parsed array.
        /// </summary>
        private ushort defaultPin;
        private byte footprint;
        private uint dmxFlag;
        private byte dmxFadeTime;
        private ushort dmxAddress;

        [DataMember]
        public int mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        [DataMember]
        public string mname
        {
            get { return _mname; }
            set { _mname = value; }
        }
        [DataMember]
        public int iomax
        {
            get { return _iomax; }
            set { _iomax = value; }
        }
        [DataMember]
        public int iomin
        {
            get { return _iomin; }
            set { _iomin = value; }
        }
        [DataMember]
        public int uomax
        {
            get { return _uomax; }
            set { _uomax = value; }
        }
        [DataMember]
        public int uomin
        {
            get { return _uomin; }
            set { _uomin = value; }
        }
        [DataMember]
        public int por
        {
            get { return _por; }
            set { _por = value; }
        }
        [DataMember]
        public int tdc
        {
            get { return _tdc; }
            set { _tdc = value; }
        }
        [DataMember]
        public ulong jobs
        {
            get { return _jobs; }
            set { _jobs = value; }
        }
        [DataMember]
        public int life
        {
            get { return _life; }
            set { _life = value; }
        }
        [DataMember]
        public int sta
        {
            get { return _sta; }
            set { _sta = value; }
        }
        [DataMember]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        [DataMember]
        public ulong gtin
        {
            get { return _gtin; }
            set { _gtin = value; }
        }
        [DataMember]
        public int ipwm
        {
            get { return _ipwm; }
            set { _ipwm = value; }
        }
        [DataMember]
        public int npot
        {
            get { return _npot; }
            set { _npot = value; }
        }
        [DataMember]
        public int rmin
        {
            get { return _rmin; }
            set { _rmin = value; }
        }
        [DataMember]
        public int adcdiv
        {
            get { return _adcdiv; }
            set { _adcdiv = value; }
        }
        [DataMember]
        public string hwid
        {
            get { return _hwid; }
            set { _hwid = value; }
        }
        [DataMember]
        public string ir2k
        {
            get { return _ir2k; }
            set { _ir2k = value; }
        }
        [DataMember]
        public string iok
        {
            get { return _iok; }
            set { _iok = value; }
        }
        [DataMember]
        public string vok
        {
            get { return _vok; }
            set { _vok = value; }
        }
        [DataMember]
        public string v10k
        {
            get { return _v10k; }
            set { _v10k = value; }
        }
        [DataMember]
        public int pir
        {
            get { return _pir; }
            set { _pir = value; }
        }
        [DataMember]
        public string kpi
        {
            get { return _kpi; }
            set { _kpi = value; }
        }
        [DataMember]
        public string kpf
        {
            get { return _kpf; }
            set { _kpf = value; }
        }
        [DataMember]
        public string vik
        {
            get { return _vik; }
            set { _vik = value; }
        }
        [DataMember]
        public uint dbhw
        {
            get { return _dbhw; }
            set { _dbhw = value; }
        }
        [DataMember]
        public uint dblw
        {
            get { return _dblw; }
            set { _dblw = value; }
        }
        [DataMember]
        public uint kocv
        {
            get { return _kocv; }
            set { _kocv = value; }
        }
        [DataMember]
        public uint nout
        {
            get { return _nout; }
            set { _nout = value; }
        }
        [DataMember]
        public string dmx
        {
            get { return _dmx; }
            set { _dmx = value; }
        }
        /// <summary>
        /// True only when every bit set in job is also set in _jobs. For example, with _jobs
        /// 0b1011, job 0b0011 gives true and job 0b0100 gives false. A job of 0 is always true.
        /// </summary>
        public bool check_jobs(ulong job)
        {
            return ((_jobs & job) == job);
        }
        /// <summary>
        /// Scales iomax by ratio, divides by 1000 when bth is set and by 100 otherwise, multiplies
        /// by uomax/1000, then caps the result at por. Example: iomax 700, ratio 10, bth false
        /// gives 70. With uomax 48000 that becomes 3360, which is cut to 100 when por is 100.
        /// </summary>
        public decimal getMaxPower(int ratio, bool bth)
        {
            decimal m;
            // The product iomax * ratio is formed as an int before it becomes a decimal.
            decimal d = (decimal)(this.iomax * ratio);
            if (bth)
            {
                d /= 1000;
            }
            else
            {
                d /= 100;
            }
            m = d * (decimal)(this.uomax) / 1000;
            if (m > por)
            {
                m = (decimal)por;
            }
            return (m);
        }
        /// <summary>
        /// Field order matches the indexes parse reads, so a split of this line can be parsed back.
        /// Null strings appear as empty fields, and dmx is last.
        /// </summary>
        public string getstring()
        {
            return (mname + "," + iomax + "," + iomin + "," + uomax + "," + uomin + "," +
                por + "," + tdc + "," + jobs + "," +
                life + "," + sta + "," + mid + "," + gtin + "," + ipwm + "," + npot + "," +
                rmin + "," + adcdiv + "," + hwid + "," + ir2k + "," + iok + "," + vok + "," +
                v10k + "," + pir + "," + kpi + "," + dbhw + "," + dblw + "," + kpf + "," + vik + "," + kocv + "," + nout + "," + dmx);
        }
        /// <summary>
        /// Fills buf in reverse order from an underscore-separated string. With "1_2_3" and len 10,
        /// min_len is 3, so buf[2]=1, buf[1]=2 and buf[0]=3. Values beyond len are ignored. It
        /// returns false on null input or a bad number, but entries already written before the bad
        /// value stay in buf.
        /// </summary>
        private bool kstr2buf(ref ushort[] buf, int len, string kstr)
        {
            bool res = false;
            if (buf == null || null == kstr)
                return res;
            try
            {
                string line = kstr;
                string[] strs = line.Split(new char[] { '_' });

                int min_len;
                min_len = strs.Length < len ? strs.Length : len;
                for (int j = 0; j < min_len; j++)
                {
                    buf[min_len - 1 - j] = System.UInt16.Parse(strs[j]);
                }
                res = true;
            }
            catch (Exception)
            {
            }
            return res;
        }
        /// <summary>
        /// The name selects which stored key string to decode. "ir2k" takes up to 11 values and the
        /// others up to 10. An unknown name returns false and leaves buf untouched.
        /// </summary>
        public bool getdkey(ref ushort[] buf, string dstr)
        {
            bool ber = false;

            if ("ir2k".Equals(dstr))
            {
                ber = kstr2buf(ref buf, 11, _ir2k);
            }
            else if ("iok".Equals(dstr))
            {
                ber = kstr2buf(ref buf, 10, _iok);
            }
            else if ("vok".Equals(dstr))
            {
                ber = kstr2buf(ref buf, 10, _vok);
            }
            else if ("v10k".Equals(dstr))
            {
                ber = kstr2buf(ref buf, 10, _v10k);
            }
            else if ("kpi".Equals(dstr))
            {
                ber = kstr2buf(ref buf, 10, _kpi);
            }
            else if ("kpf".Equals(dstr))
            {
                ber = kstr2buf(ref buf, 10, _kpf);
            }
            else if ("vik".Equals(dstr))
            {
                ber = kstr2buf(ref buf, 10, _vik);
            }

            return ber;
        }
        public byte[] buf
        {
            get { return _buf; }
            set { _buf = value; }
        }
        public int ver
        {
            get { return _ver; }
            set { _ver = value; }
        }
        public string md5
        {
            get { return _md5; }
            set { _md5 = value; }
        }
        public string ver_boot
        {
            get { return _ver_boot; }
            set { _ver_boot = value; }
        }
        public int nver_boot
        {
            get { return _nver_boot; }
            set { _nver_boot = value; }
        }
        public int fwlen
        {
            get { return _fwlen; }
            set { _fwlen = value; }
        }
        public ushort _defaultPin
        {
            get { return defaultPin; }
            set { defaultPin = value; }
        }
        public byte _footprint
        {
            get { return footprint; }
            set { footprint = value; }
        }
        public uint _dmxFlag
        {
            get { return dmxFlag; }
            set { dmxFlag = value; }
        }
        public byte _dmxFadeTime
        {
            get { return dmxFadeTime; }
            set { dmxFadeTime = value; }
        }
        public ushort _dmxAddress
        {
            get { return dmxAddress; }
            set { dmxAddress = value; }
        }
        /// <summary>
        /// Reads fields by position. The first 11 fields are read only when the array has more than
        /// 10 entries. The count++ in that test leaves count at 11 either way, so optional fields
        /// always start at index 11. A shorter array only applies the defaults.
        /// </summary>
        internal void parse(string[] array)
        {
            try
            {
                int total_len = array.Length;
                int count = 10;
                if (array.Length > count++)
                {
                    this._mname = array[0];
                    this._iomax = Int32.Parse(array[1]);
                    this._iomin = Int32.Parse(array[2]);
                    this._uomax = Int32.Parse(array[3]);
                    this._uomin = Int32.Parse(array[4]);
                    this._por = Int32.Parse(array[5]);
                    this._tdc = Int32.Parse(array[6]);
                    this._jobs = ulong.Parse(array[7]);
                    this._life = Int32.Parse(array[8]);
                    this._sta = Int32.Parse(array[9]);
                    this._mid = Int32.Parse(array[10]);
                }
                // These two are reset before their optional fields are read, so when absent they
                // become 8 and 31 rather than keeping earlier values.
                this._ipwm = 8;
                this._npot = 31;
                if (array.Length > count)
                {
                    this._gtin = ulong.Parse(array[count++]);
                }
                if (array.Length > count)
                {
                    this._ipwm = Int32.Parse(array[count++]);
                }
                if (array.Length > count)
                {
                    this._npot = Int32.Parse(array[count++]);
                }
                // rmin, adcdiv and hwid get defaults when their fields are absent. The key strings
                // and the remaining numbers keep their previous values instead.
                if (array.Length > count)
                {
                    this._rmin = Int32.Parse(array[count++]);
                }
                else
                {
                    this._rmin = 5;
                }
                if (array.Length > count)
                {
                    this._adcdiv = Int32.Parse(array[count++]);
                }
                else
                {
                    this._adcdiv = 30;
                }
                if (array.Length > count)
                {
                    this._hwid = array[count++];
                }
                else
                {
                    this._hwid = "nda102_11";
                }
                // Key strings are stored as received and decoded on demand by getdkey.
                if (array.Length > count)
                {
                    this._ir2k = array[count++];
                }
                if (array.Length > count)
                {
                    this._iok = array[count++];
                }
                if (array.Length > count)
                {
                    this._vok = array[count++];
                }
                if (array.Length > count)
                {
                    this._v10k = array[count++];
                }
                if (array.Length > count)
                {
                    this._pir = Int32.Parse(array[count++]);
                }
                if (array.Length > count)
                {
                    this._kpi = array[count++];
                }
                if (array.Length > count)
                {
                    this._dbhw = UInt32.Parse(array[count++]);
                }
                if (array.Length > count)
                {
                    this._dblw = UInt32.Parse(array[count++]);
                }
                if (array.Length > count)
                {
                    this._kpf = array[count++];
                }
                if (array.Length > count)
                {
                    this._vik = array[count++];
                }
                if (array.Length > count)
                {
                    this._kocv = UInt32.Parse(array[count++]);
                }
                if (array.Length > count)
                {
                    this._nout = UInt32.Parse(array[count++]);
                }
                if (array.Length > count)
                {
                    this._dmx = array[count++];
                    // The dmx string is also split at once into the five DMX fields.
                    dmx2para(this._dmx);
                }
            }
            catch (Exception ex)
            {
                // A field that fails to parse stops the whole pass. Fields before it keep their
                // new values and fields after it keep their old ones.
                System.Diagnostics.Debug.Write(ex.Message);
            }
        }
        /// <summary>
        /// Reads up to five underscore-separated values in this order: pin, footprint, flag, fade
        /// time, address. Missing trailing values leave the previous settings in place. Null or
        /// empty input changes nothing.
        /// </summary>
        private void dmx2para(string kstr)
        {
            if (null == kstr)
                return;
            if ("".Equals(kstr))
                return;
            try
            {
                string line = kstr;
                string[] strs = line.Split(new char[] { '_' });

                int min_len = strs.Length;
                int j = 0;
                if (min_len > j)
                {
                    defaultPin = System.UInt16.Parse(strs[j++]);
                }
                if (min_len > j)
                {
                    // Byte.Parse throws for text above 255, so footprint and every later DMX field
                    // keep their old values.
                    footprint = System.Byte.Parse(strs[j++]);
                }
                if (min_len > j)
                {
                    dmxFlag = System.UInt32.Parse(strs[j++]);
                }
                if (min_len > j)
                {
                    dmxFadeTime = System.Byte.Parse(strs[j++]);
                }
                if (min_len > j)
                {
                    dmxAddress = System.UInt16.Parse(strs[j++]);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Looks up the firmware record under guser followed by hwid. It returns true when the
        /// record's md5 equals the current md5, or when a newer image was downloaded into buf.
        /// Every other path clears buf and md5, restores ver to oldVer and returns false.
        /// </summary>
        public bool getNewFW(int oldVer, string guser)
        {
            bool ret = false;
            string uid = guser + hwid;
            MySW ms = MyUtil.getMySW(uid, 0);
            // An image matching the current md5 counts as success without a download, and buf is
            // left as it is.
            if (ms.md5 != null && ms.md5.Equals(this.md5))
            {
                return true;
            }
            // A download happens only when the record has a url and a version above oldVer.
            if (ms.url != null && oldVer < ms.ver)
            {
                this.buf = MyUtil.DownloadBytes(ms.url, ms.md5);
                if (buf == null)
                {
                    return false;
                }
                // An image shorter than 16 bytes cannot hold the trailer and is rejected.
                if (buf.Length >= 16)
                {
                    ver = ms.ver;
                    md5 = ms.md5;
                    //--parse firmware
                    int index = buf.Length - 16;
                    uint temp;
                    // check flag
                    index = MyUtil.buf2val(buf, index, 4, out temp);
                    // When the word at buf.Length-16 equals this marker, the last 16 bytes are
                    // treated as a trailer. fwlen then excludes them, and the next two words are
                    // read in sequence into newConfig[0] and [1]. The index each buf2val call
                    // returns is the next read position. The final trailer word is not read.
                    // Example: a 1040-byte image gives fwlen 1024.
                    if (temp == 0xA55A6789)
                    {
                        if (newConfig == null)
                        {
                            newConfig = new uint[4];
                        }
                        fwlen = buf.Length - 16;
                        index = MyUtil.buf2val(buf, index, 4, out temp);
                        newConfig[0] = temp;
                        index = MyUtil.buf2val(buf, index, 4, out temp);
                        newConfig[1] = temp;
                    }
                    else
                    {
                        // Without the marker the whole download counts as firmware.
                        fwlen = buf.Length;
                    }
                }
                else
                {
                    // Clearing buf here makes the final check return false.
                    buf = null;
                    ver = oldVer;
                    md5 = null;
                }
            }
            else
            {
                buf = null;
                ver = oldVer;
                md5 = null;
            }

            ret = (buf == null ? false : true);
            return ret;
        }
        /// <summary>
        /// Makes sure newConfig exists even if getNewFW never created it, because MyDlfw receives
        /// that same array.
        /// </summary>
        public bool initDlfw(System.IO.Ports.SerialPort serialPort1)
        {
            if (newConfig == null)
            {
                newConfig = new uint[4];
            }
            //--serialPort
            if (idlfw != null)
            {
                idlfw.init(serialPort1, newConfig, DlfwType.DLFW_DRIVER);
            }
            else
            {
                idlfw = new MyDlfw(serialPort1, newConfig, DlfwType.DLFW_DRIVER);
            }
            // hwid must end in two hex digits, because setVerBoot parses them.
            setVerBoot(hwid);
            return true;
        }
        /// <summary>
        /// Sends buf with the boot version from setVerBoot, then sets p to the percentage of fwlen
        /// covered between the loader's start and end addresses. Example: 512 bytes of a 1024-byte
        /// image gives 50. initDlfw must have run first.
        /// </summary>
        public bool dlfw(ref int p)
        {
            bool ret = idlfw.Dlfw(buf, nver_boot);
            int nbyte = (int)(idlfw.m_EndAddr - idlfw.m_StartAddr);
            p = nbyte * 100 / fwlen;
            return (ret);
        }
        /// <summary>
        /// Takes the last two characters as hex. For example, "abc_1F" gives 31. A string shorter
        /// than two characters throws.
        /// </summary>
        public int setVerBoot(string sver)
        {
            ver_boot = sver;
            string ssver = sver.Substring(sver.Length - 2, 2);
            nver_boot = System.Convert.ToInt32(ssver, 16);
            return nver_boot;
        }
    }
}
