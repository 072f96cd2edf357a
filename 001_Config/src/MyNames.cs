/*
 * Keeps a process-wide static list of claimed port names, shared by the reader classes so that
 * each port is owned by one instance. add ignores null and duplicates, and del ignores null.
 * beFree returns false for null, so a null name is never claimed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Config
{
    public class MyNames
    {
        static List<string> lna = new List<string>();

        public static void add(string str)
        {
            if (null == str)
                return;

            if (!lna.Contains(str))
                lna.Add(str);

        }

        public static void del(string str)
        {
            if (null == str)
                return;


            lna.Remove(str);
        }

        public static bool beFree(string str)
        {
            if (null == str)
                return false;



            return !lna.Contains(str);
        }

        /// <summary>
        /// Counts claimed names containing str as a substring; MyHfr uses it to count names
        /// carrying its port key.
        /// </summary>
        public static int NumOfDevs(string str)
        {
            int n = 0;
            foreach(string s in lna)
            {
                if (s.Contains(str))
                    n++;
            }

            return n;

        }

    }
}
