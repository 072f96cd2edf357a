/*
 * Records one log message with a repeat count and the local times it was first and last seen,
 * serialized as a data contract; isInfo folds a repeat of the same text into an existing entry.
 */
using System;

namespace Config
{
    [System.Runtime.Serialization.DataContract]
    public class MyLog
    {
        int mNum;
        [System.Runtime.Serialization.DataMember] 
        public int num
        {
            get { return mNum; }
            set { mNum = value; }
        }

        string mDt1;
        [System.Runtime.Serialization.DataMember]
        public string dt1
        {
            get { return mDt1; }
            set { mDt1 = value; }
        }

        string mDt2;
        [System.Runtime.Serialization.DataMember]
        public string dt2
        {
            get { return mDt2; }
            set { mDt2 = value; }
        }

        string mInfo;
        [System.Runtime.Serialization.DataMember]
        public string linfo
        {
            get { return mInfo; }
            set { mInfo = value; }
        }

        /// <summary>
        /// A new entry starts at count 1 with its first and last times equal.
        /// </summary>
        public MyLog(string msg)
        {
            num = 1;
            this.linfo = msg;
            DateTime dt = System.DateTime.Now;
            dt = dt.ToLocalTime();
            dt1 = dt.ToString();
            dt2 = dt1;
        }

        internal bool isInfo(string info)
        {
            bool bRet = false;

            // The match is exact and case-sensitive. Only a match bumps num and refreshes dt2,
            // while dt1 keeps the first time.
            if (linfo.Equals(info))
            {
                num = num + 1;
                DateTime dt = System.DateTime.Now;
                dt = dt.ToLocalTime();
                dt2 = dt.ToString();
                bRet = true;
            }

            return bRet;
        }
    }
}
