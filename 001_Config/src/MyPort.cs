/*
 * Holds a port name with open and found flags. The static helpers search a list for the first
 * entry whose name equals the given one, using ordinal comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Config
{
    public class MyPort
    {
        public string name;
        public bool bOpen;
        public bool bfind;

        public MyPort(string name, bool bOpen, bool bfind)
        {
            this.name = name;
            this.bOpen = bOpen;
            this.bfind = bfind;
        }

        /// <summary>
        /// Sets the found flag on the first match. Returns false when no entry has that name, so
        /// the caller can add one.
        /// </summary>
        public static bool setbfind(List<MyPort> lport, string name, bool bfind)
        {

            foreach (MyPort p in lport)
            {
                if (p.name.Equals(name))
                {
                    p.bfind = bfind;
                    return true;
                }
            }

            return false;
        }



        public static bool setbopen(List<MyPort> lport, string name, bool bopen)
        {

            foreach (MyPort p in lport)
            {
                if (p.name.Equals(name))
                {
                    p.bOpen = bopen;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false both for a closed port and for a missing name.
        /// </summary>
        public static bool getbopen(List<MyPort> lport, string name)
        {

            foreach (MyPort p in lport)
            {
                if (p.name.Equals(name))
                {
                    return p.bOpen;
                }
            }

            return false;
        }

        /// <summary>
        /// True only when name contains key and the list holds an entry with exactly that name. A
        /// null list gives false.
        /// </summary>
        public static bool CheckFind(List<MyPort> lport, string name, string key)
        {

            if (!name.Contains(key))
                return false;

            if (lport == null)
                return false;

            foreach (MyPort p in lport)
            {
                if (p.name.Equals(name))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True when any entry's name contains key; a null or empty list gives false.
        /// </summary>
        public static bool CheckFind(List<MyPort> lport, string key)
        {
            if (lport == null)
                return false;


            foreach (MyPort p in lport)
            {
                if (p.name.Contains(key))
                    return true;
            }

            return false;
        }
    }
}
