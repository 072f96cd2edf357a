/*
 * Stores UI, driver and boot versions as numbers and as text, and compares them against
 * thresholds. The setters store the number and build or keep the matching text. The boot values
 * stay unset until setVerBoot runs.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Management;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksums;
using Config;

namespace Config
{
    public class MyVersion
    {
        private int nver_ui;
        private int nver_drv;
        private int nver_boot;
        private String ver_ui;
        private String ver_drv;
        private String ver_boot;
        public MyVersion(int nver_ui, int nver_drv)
        {
            this.nver_ui = nver_ui;
            this.nver_drv = nver_drv;
            setnVerUI(nver_ui);
            setnVerDrv(nver_drv);

        }

         /// <summary>
         /// The comparisons are strict, so an equal version is neither low nor high.
         /// </summary>
         public bool lowVerDrv(int maxVerDrv)
        {
            return nver_drv < maxVerDrv;
        }

        public bool highVerDrv(int minVerDrv)
        {
            return nver_drv > minVerDrv;
        }

        public bool highVerUI(int minVerUI)
        {
            return nver_ui > minVerUI;
        }
        /// <summary>
        /// Returns only the low byte, so values above 255 are truncated.
        /// </summary>
        public byte getnVerDrv()
        {
            return (byte)(nver_drv & 0x00ff);
        }
        public byte getnVerUI()
        {
            return (byte)(nver_ui & 0x00ff);
        }
        public String getVerDrv()
        {
            return ver_drv;
        }

        public String getVerUI()
        {
            return ver_ui;
        }
        public String setnVerDrv(int nver)
        {
            nver_drv = nver;
            // The high nibble goes before the dot and the low nibble after it, so 0x23 gives
            // "2.3".
            ver_drv=System.Convert.ToString((nver>>4)&0xf) + "." + System.Convert.ToString((nver)&0xf);

            return ver_drv;
        }
        public String setnVerUI(int nver)
        {
            nver_ui = nver;
            // The hundreds go before the dot and the remainder after it, with no padding, so 123
            // gives "1.23" and 105 gives "1.5".
            ver_ui = System.Convert.ToString(nver / 100) + "." + System.Convert.ToString(nver % 100);
            return ver_ui;
        }
        public int setVerBoot(String sver)
        {
            ver_boot = sver;
            // The last two characters are read as hex, so "V1.2A" yields 42. A string shorter than
            // two characters, or one with a non-hex ending, throws.
            String sver2 = sver.Substring(sver.Length - 2, 2);
            nver_boot = System.Convert.ToInt32(sver2, 16);
            return nver_boot;
        }

        public bool isVerBoot(int nver_boot)
        {
            return this.nver_boot == nver_boot;
        }
    }
}
