/*
 * Holds shared string constants: short keys for the DALI, NFC, serial, DMX and other port kinds,
 * and status texts for DALI, NFC, COM and DMX devices connecting or disconnecting.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Management;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksums;

namespace Config
{
    public class MyStr
    {
        /// <summary>
        /// The DALI port key is "HID", not "DALI".
        /// </summary>
        public static String daliPortKey = "HID";
        public static String nfcPortKey = "NFC";
        public static String serialPortKey = "SP";
        public static String feigPortKey = "FEIG";
        public static String hfrPortKey =  "HFR";
        public static String dmxPortKey =  "DMX";
        public static string daliIn ="Str:DALI-connected";
        public static string daliOut = "Str:DALI-unconnected";
        public static string nfcIn = "Str:NFC-connected";
        public static string nfcOut = "Str:NFC-unconnected";
        public static string comIn = "str:COM connect";
        public static string comOut = "str:COM remove";
        public static string dmxIn = "Str:DMX-connected";
        public static string dmxOut = "Str:DMX-unconnected";
    }
}
