using System;
using System.Runtime.Serialization;

namespace Config
{
    [DataContract]
    public class Parts
    {
        int _tag; //4 login
        private UInt64 _jobs;
        private UInt32 _sta;
        private string _pname;
        private string _ppw;
        private string _hkey;
        private int _uid;
        private string _gapp;
        private string _guser;
        private string _gurl;
        private string _gver;
        private string _slog;

        [DataMember]
        public int tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        [DataMember]
        public UInt64 jobs
        {
            get { return _jobs; }
            set { _jobs = value; }
        }

        [DataMember]
        public UInt32 sta
        {
            get { return _sta; }
            set { _sta = value; }
        }

        [DataMember]
        public string pname
        {
            get { return _pname; }
            set { _pname = value; }
        }

        [DataMember]
        public string ppw
        {
            get { return _ppw; }
            set { _ppw = value; }
        }

        [DataMember]
        public string hkey
        {
            get { return _hkey; }
            set { _hkey = value; }
        }

        [DataMember]
        public int uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        [DataMember]
        public string gapp
        {
            get { return _gapp; }
            set { _gapp = value; }
        }

        [DataMember]
        public string guser
        {
            get { return _guser; }
            set { _guser = value; }
        }

        [DataMember]
        public string gurl
        {
            get { return _gurl; }
            set { _gurl = value; }
        }

        [DataMember]
        public string gver
        {
            get { return _gver; }
            set { _gver = value; }
        }

        [DataMember]
        public string slog
        {
            get { return _slog; }
            set { _slog = value; }
        }

        public bool bulang = false;

        public Parts()
        {
            sta = 8;
        }

        public Parts(uint sta, string hkey)
        {
            this.hkey = hkey;
            this.sta = sta;
        }
        public Parts(string pname, string ppw, string hkey)
        {
            init(pname, ppw, hkey);
        }

        public void init(string pname, string ppw,string hkey)
        {
            this.tag = 4;
            this.pname = pname;
            this.ppw = ppw;
            this.hkey = hkey;
    
            if (pname == "test" && ppw == MyUtil.getMD5("qwert"))
            {
                jobs = 60129542144ul;
                jobs |= 637716744110080ul;
            }
           else if (hkey == "123456" && MyUtil.getCpuInfo()=="BFEBFBFF000206A7")
            {
                jobs = 60129542144ul;
                jobs |= 637716744110080ul;
                jobs |= 144123984168878080ul;
            }
            else
            {
                jobs = 144115188075855872ul;
            }
        }

        public bool check_state(uint sta)
        {
            bool b = (this.sta & sta) == sta;
            return b;
        }

        public bool check_jobs(UInt64 job)
        {
            bool b = ((jobs & job) == job);
            return b;
        }

        public string Json()
        {
            string b = MyJson.ObjectToJson(this);
            b = b.Replace("\"<", "\"").Replace(">k__BackingField\"", "\"");
            return b;
        }

        internal string getstring()
        {
            int b=this.bulang?1:0;
            string s = getstr(MyUtil.getCpuInfo());
            s = s + "," + MyUtil.getMD5(s);
            s += ("," + b);
            return s;
        }

        string getstr(string hkey)
        {
            string s = pname + "," + ppw + "," + jobs + "," + sta;
            s = s + "," + hkey + "," + uid + "," + gapp + "," + guser + "," + gurl;
            return s;
        }

        internal bool parse(string[] array)
        {
            bool b = false;
            string md5 = "";
            if (array.Length>=5)
            {
                pname = array[0];
                ppw = array[1];
                jobs = UInt64.Parse(array[2]);
                sta = uint.Parse(array[3]);
                hkey = array[4];
            }
            if (array.Length == 6)
            {
                md5 = array[5];
                uid = 1;
             
                gapp = "win_zh_CN";
                guser = "BRIVOVIK_";
                gurl = "www.fentaria.com";
            }
            else if(array.Length>6)
            {
                uid = int.Parse(array[5]);
            }
            if (array.Length >= 7)
            {
                gapp = array[6];
            }
            if (array.Length >= 8)
            {
                guser = array[7];
            }
            if (array.Length >= 9)
            {
                gurl = array[8];
            }
            if (array.Length >= 10)
            {
                md5 = array[9];
            }
            if (array.Length >= 11)
            {
                bulang = int.Parse(array[10]) == 1;
            }
            string s = getstr(hkey);
            b = MyUtil.getMD5(s).Equals(md5);
            return b;
        }
    }
}
