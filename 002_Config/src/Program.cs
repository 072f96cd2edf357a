/*
 * Command-line entry point. It reads a config file name and an optional port count, then polls
 * WaitAndWrite every 100 ms until it returns anything other than ER_NONE, and finally closes the
 * ports.
 */
using System;
using System.Threading;

namespace Config
{
    internal class Program
    {
        public static String filename;
        public static int nport = 1;
        public static MyNfcCmd iNfcCmd;
        static void Main(string[] args)
        {
            int nret;

            if (args.Length == 0)
            {
                Console.WriteLine("Usage : ");
                Console.WriteLine("1) ConfigCmd xxx.cfg");
                Console.WriteLine("2) ConfigCmd xxx.cfg nport");
                Console.WriteLine("nport is the number of nfc cfg ports ,default is 1");
                return;
            }
            if (args.Length >0)
            {
                filename = args[0];
            }
            if (args.Length > 1)
            {
                try
                {
                    // Convert.ToByte accepts 0–255; non-numeric or out-of-range text throws, and
                    // the count falls back to 1.
                    nport = Convert.ToByte(args[1]);
                }
                catch(Exception ex)
                {
                    nport = 1;
                }

            }

            iNfcCmd = new MyNfcCmd(filename, nport);
            while (iNfcCmd != null)  
            {
                nret =iNfcCmd.WaitAndWrite();
                if (nret != (int)enum_code.ER_NONE)
                {
                    break;
                }
                Thread.Sleep(100);
            }
            iNfcCmd.CloseObj();
        }
    }
    /// <summary>
    /// Every code except ER_NONE is negative, so none can be mistaken for the positive port counts
    /// that initPorts returns.
    /// </summary>
    public enum enum_code
    {
        ER_NONE = 0,
        ER_CFG_FILE = -1,
        ER_CFG_DATA = -2,
        ER_NO_NFC_PORT = -3,
        WAIT_NTAG = -4,
        ER_WR_NTAG = -5,
        OK_WR_NTAG = -6,
        OP_END = -7,
    }
}
