using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Management;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Text;

namespace Config
{
    /// <summary>
    /// Byte and value helpers (big-endian), the local records kept in the data directory (part,
    /// version, model cache, log) and the calls to the vendor server named by the "server" setting.
    /// </summary>
    public static class MyUtil
    {
        public static string server = ConfigurationManager.AppSettings["server"];

        public static int buf2val(byte[] buf, int offset, int len, out uint val)
        {
            ulong v;
            offset = buf2val(buf, offset, len, out v);
            val = (uint)v;
            return offset;
        }

        public static int buf2val(byte[] buf, int offset, int len, out ulong val)
        {
            val = 0;
            for (int i = 0; i < len; i++)
            {
                val = (val << 8) | buf[offset + i];
            }
            return offset + len;
        }

        public static int val2buf(byte[] buf, int offset, int len, ulong val)
        {
            for (int i = len - 1; i >= 0; i--)
            {
                buf[offset + i] = (byte)(val & 0xff);
                val >>= 8;
            }
            return offset + len;
        }

        public static int buf2buf(byte[] dst, int doffset, byte[] src, int soffset, int len)
        {
            Array.Copy(src, soffset, dst, doffset, len);
            return doffset + len;
        }

        public static bool isEqual(byte[] buf1, byte[] buf2, int len)
        {
            for (int i = 0; i < len; i++)
            {
                if (buf1[i] != buf2[i]) return false;
            }
            return true;
        }

        /// <summary>
        /// The E1.20 checksum: the 16-bit sum of the bytes.
        /// </summary>
        public static ushort getCRC16(byte[] buf, int offset, int len)
        {
            ushort crc = 0;
            for (int i = 0; i < len; i++)
            {
                crc += buf[offset + i];
            }
            return crc;
        }

        public static ushort ToUInt16(string s)
        {
            decimal d;
            return decimal.TryParse(s, out d) ? ToUInt16(d) : (ushort)0;
        }

        public static ushort ToUInt16(decimal d)
        {
            return (d < 0 || d > ushort.MaxValue) ? (ushort)0 : (ushort)d;
        }

        public static int ToInt(string s)
        {
            int i;
            return int.TryParse(s, out i) ? i : 0;
        }

        public static double ToDouble(string s)
        {
            double d;
            return double.TryParse(s, out d) ? d : 0;
        }

        public static string getMD5(string s)
        {
            return getMD5(Encoding.UTF8.GetBytes(s));
        }

        static string getMD5(byte[] buf)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(buf)).Replace("-", "").ToLower();
            }
        }

        /// <summary>
        /// The processor id from WMI, or "" where WMI is not available.
        /// </summary>
        public static string getCpuInfo()
        {
            try
            {
                foreach (ManagementObject mo in new ManagementObjectSearcher("select ProcessorId from Win32_Processor").Get())
                {
                    return mo["ProcessorId"].ToString();
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        public static string getdatadir()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            return dir;
        }

        static string readText(string name)
        {
            string file = getdatadir() + name;
            return File.Exists(file) ? File.ReadAllText(file) : null;
        }

        /// <summary>
        /// The part record left by the last login; a missing or tampered record gives a logged-out
        /// part (sta 8).
        /// </summary>
        public static Parts getPart()
        {
            Parts p = new Parts();
            string s = readText("part");
            if (s != null && p.parse(s.Trim().Split(',')))
            {
                return p;
            }
            p = new Parts();
            // A record without its own group fields takes the defaults that parse gives them.
            p.parse(new string[] { "", "", "0", "8", "", "" });
            return p;
        }

        public static void setPart(Parts p)
        {
            File.WriteAllText(getdatadir() + "part", p.getstring());
        }

        public static int getVer()
        {
            return ToInt(readText("ver"));
        }

        public static void setVer(int ver)
        {
            File.WriteAllText(getdatadir() + "ver", ver.ToString());
        }

        /// <summary>
        /// Fills lmod from the local model cache and returns the count read.
        /// </summary>
        public static int getclmod(ArrayList lmod)
        {
            string s = readText("models");
            return s == null ? 0 : str2mod(lmod, s);
        }

        public static void setclmod(ArrayList lmod)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Models m in lmod)
            {
                sb.AppendLine(m.getstring());
            }
            File.WriteAllText(getdatadir() + "models", sb.ToString());
        }

        static int str2mod(ArrayList lmod, string s)
        {
            lmod.Clear();
            foreach (string line in s.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Models m = new Models();
                m.parse(line.Split(','));
                lmod.Add(m);
            }
            return lmod.Count;
        }

        public static void wrLog(string msg)
        {
            File.AppendAllText(getdatadir() + "log", msg.Replace('\n', ' ') + "\n");
        }

        /// <summary>
        /// The log as JSON MyLog records, repeats of one message counted in one record; bclear
        /// empties the log.
        /// </summary>
        public static string log2str(bool bclear)
        {
            List<MyLog> logs = new List<MyLog>();
            string s = readText("log");
            if (s != null)
            {
                foreach (string line in s.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (logs.Count == 0 || !logs[logs.Count - 1].isInfo(line))
                    {
                        logs.Add(new MyLog(line));
                    }
                }
            }
            if (bclear)
            {
                File.Delete(getdatadir() + "log");
            }
            return MyJson.ObjectToJson(logs);
        }

        public static void DisplayException(string src, Exception ex)
        {
            System.Diagnostics.Debug.WriteLine(src + ": " + ex.Message);
            wrLog(src + ": " + ex.Message);
        }

        /// <summary>
        /// Posts a record's JSON to the server and returns the answer, or null when it can't be
        /// reached.
        /// </summary>
        static string post(string json)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    wc.Headers[HttpRequestHeader.ContentType] = "application/json";
                    return wc.UploadString(server, json);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                return null;
            }
        }

        static T fromJson<T>(string json)
        {
            DataContractJsonSerializer js = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                return (T)js.ReadObject(ms);
            }
        }

        /// <summary>
        /// Sends the login and returns the server's record; a refused or unanswered login marks
        /// the part itself refused (sta 2).
        /// </summary>
        public static Parts slogin(Parts part)
        {
            Parts p = null;
            string s = post(part.Json());
            try
            {
                if (s != null) p = fromJson<Parts>(s);
            }
            catch (Exception)
            {
            }
            if (p == null || p.check_state(2u))
            {
                part.sta = 2;
                return part;
            }
            return p;
        }

        /// <summary>
        /// The newest software record for smid; the request carries the user's group in ver. With
        /// no answer, url stays null.
        /// </summary>
        public static MySW getMySW(string smid, int uid)
        {
            MySW sw = new MySW(smid);
            sw.tag = (int)enum_const.CODE_SW;
            sw.ver = uid;
            string s = post(sw.Json());
            try
            {
                if (s != null) return fromJson<MySW>(s);
            }
            catch (Exception)
            {
            }
            return new MySW(smid);
        }

        /// <summary>
        /// Fills lmod with the server's models of group mod; returns their count, 0 without answer.
        /// </summary>
        public static int getslmod(ArrayList lmod, int mod)
        {
            Parts p = new Parts();
            p.tag = (int)enum_const.CODE_MODEL;
            p.uid = mod;
            string s = post(p.Json());
            return string.IsNullOrEmpty(s) ? 0 : str2mod(lmod, s);
        }

        /// <summary>
        /// The bytes at url (relative to the server), or null when they can't be had or their md5
        /// differs.
        /// </summary>
        public static byte[] DownloadBytes(string url, string md5)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    byte[] buf = wc.DownloadData(new Uri(new Uri(server), url));
                    return getMD5(buf).Equals(md5, StringComparison.OrdinalIgnoreCase) ? buf : null;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Saves the file at url as md5 plus its extension in the working directory and returns that
        /// name, or null.
        /// </summary>
        public static string DownloadFile(string url, string md5)
        {
            byte[] buf = DownloadBytes(url, md5);
            if (buf == null) return null;
            string name = md5 + Path.GetExtension(url);
            File.WriteAllBytes(name, buf);
            return name;
        }
    }
}
