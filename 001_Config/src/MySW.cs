/*
 * Holds one software entry (tag, smid, version, url, md5) as a data contract and renders it as
 * JSON through MyJson, with the member names tidied.
 */
using System;

namespace Config
{
    [System.Runtime.Serialization.DataContract]
    public class MySW
    {
        int mTag;
        [System.Runtime.Serialization.DataMember]
        public int tag
        {
            get { return mTag; }
            set { mTag = value; }
        }

        string mSmid;
        [System.Runtime.Serialization.DataMember]
        public string smid
        {
            get { return mSmid; }
            set { mSmid = value; }
        }

        int mVer;
        [System.Runtime.Serialization.DataMember]
        public int ver
        {
            get { return mVer; }
            set { mVer = value; }
        }

        string mUrl;
        [System.Runtime.Serialization.DataMember]
        public string url
        {
            get { return mUrl; }
            set { mUrl = value; }
        }

        string mMd5;
        [System.Runtime.Serialization.DataMember]
        public string md5
        {
            get { return mMd5; }
            set { mMd5 = value; }
        }

        public MySW(string smid)
        {
            this.smid = smid;
        }
        public string Json()
        {
            string sb = MyJson.ObjectToJson(this);

            // The two replacements turn a quoted name of the form "<x>k__BackingField" into "x",
            // so the keys read as the property names; for example, "<url>k__BackingField" becomes
            // "url".
            sb = sb.Replace("\"<", "\"");
            sb = sb.Replace(">k__BackingField\"", "\"");

            return sb;
        }

    }
}
