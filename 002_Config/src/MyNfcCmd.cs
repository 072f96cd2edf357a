/*
 * Writes a binary configuration file to NFC tags through one or more reader ports. The constructor
 * resolves the file path, and the caller then polls WaitAndWrite. Its first call loads the file
 * into a 4096-byte buffer and opens ports from three reader families in a fixed order. Later calls
 * move each port through its write states and send the file's commands through cfg2Port. The port
 * list and the loaded buffer are shared by every call, and CloseObj releases the ports at the end.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.IO;

namespace Config
{
    public class MyNfcCmd
    {
        string filename;
        public int nport { get; set; }
        /// <summary>
        /// Filled from byte 1 of the config header each time cfg2Port runs.
        /// </summary>
        byte nVerDrv;
        byte portNo;
        MyCmd iCmd;
        /// <summary>
        /// Set by OpenPort; WaitAndWrite tries to open ports only while this is false.
        /// </summary>
        public bool bopen = false;
        public bool gbdebug = false;
        public bool gbfinddrv = false;
        public List<String> lpn = new List<String>();
        /// <summary>
        /// Number of bytes loadCfg read into cbuf; cfg2Port treats it as the end of the data.
        /// </summary>
        int cfglen = 0;
        byte[] cbuf = new byte[4096];
        ResourceManager MfRs;
        Parts ipart = new Parts();
        /// <summary>
        /// Grows across initPorts calls, so it holds ports from every reader family opened so far.
        /// </summary>
        List<PortNfc> lnfc = new List<PortNfc>();
        System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();

        public MyNfcCmd(string filename, int nport)
        {
            // The data directory is tried first; if no file exists there, the name is used as
            // given, which resolves a relative name against the current directory.
            this.filename = MyUtil.getdatadir() + filename;
            if (!File.Exists(this.filename))
            {
                this.filename = filename;
            }
            this.nport = nport;
            MfRs = new ResourceManager(typeof(PortNfc));
            ipart = MyUtil.getPart();
            iCmd = new MyCmd(gbdebug);
            stopWatch.Reset();
            stopWatch.Start();
            MyHfr.initDll();
        }
        /// <summary>
        /// Maps the three load and open failure codes to a console message; any other code gives
        /// null, which Console.WriteLine prints as an empty line.
        /// </summary>
        String getInfo(int nret)
        {
            String serr = null;
            switch (nret)
            {
                case (int)enum_code.ER_CFG_FILE:
                    serr = filename + " cfg file error \n";
                    break;
                case (int)enum_code.ER_CFG_DATA:
                    serr = "cfg data error \n";
                    break;
                case (int)enum_code.ER_NO_NFC_PORT:
                    serr = "no nfc port \n";
                    break;
            }
            return serr;
        }
        /// <summary>
        /// Asks the reader family named by the key for its device list and starts one PortNfc per
        /// device, numbered from istart. It returns the size of the whole list, not just the ports
        /// added here: one earlier port plus two new ones returns 3. ER_NO_NFC_PORT is returned
        /// only while the list is still empty, and an unmatched key leaves ldev empty.
        /// </summary>
        int initPorts(String dstr, int istart)
        {
            int nret = 0;
            int i;
            PortNfc portNfc;
            List<string> ldev = new List<string>();
            MyComR myComR;
            MyHfr myHfr;
            MyFeig myFeig;

            if (dstr.Equals(MyStr.serialPortKey))
            {
                myComR = new MyComR(iCmd, MyStr.nfcIn, MyStr.nfcOut, gbdebug);
                ldev = myComR.getLdev(nport);
            }
            else if (dstr.Equals(MyStr.hfrPortKey))
            {
                myHfr = new MyHfr(iCmd, MyStr.nfcIn, MyStr.nfcOut, gbdebug);
                ldev = myHfr.getLdev(nport);
            }
            else if (dstr.Equals(MyStr.feigPortKey))
            {
                myFeig = new MyFeig(iCmd, MyStr.nfcIn, MyStr.nfcOut, gbdebug);
                ldev = myFeig.getLdev(nport);
            }
            debug(stopWatch.ElapsedMilliseconds + " ms 112");
            for (i = 0; i < ldev.Count; i++)
            {
                portNfc = new PortNfc(iCmd, MfRs, ipart, gbdebug, dstr, gbfinddrv);
                portNfc.StartScan(i + istart, ldev[i]);
                // Each new port starts in WAIT_NTAG and sta_id512, so the first pass of
                // WaitAndWrite that sees its device and driver writes to it.
                portNfc.bcmdRun = true;
                portNfc.sta_wntag = (int)enum_code.WAIT_NTAG;
                portNfc.sta_setAll = enum_state.sta_id512;
                lnfc.Add(portNfc);
            }
            if (lnfc.Count == 0)
            {
                nret = (int)enum_code.ER_NO_NFC_PORT;
            }
            else
            {
                nret = lnfc.Count;
            }

            return nret;
        }
        /// <summary>
        /// Reads the file with a single Read of at most cbuf.Length bytes, so anything past 4096
        /// bytes is not loaded. A missing file or an exception gives ER_CFG_FILE, and zero bytes
        /// gives ER_CFG_DATA.
        /// </summary>
        int loadCfg()
        {
            int nret = (int)enum_code.ER_NONE;
            Stream s;
            if (!File.Exists(filename))
            {
                nret = (int)enum_code.ER_CFG_FILE;
                return nret;
            }
            try
            {
                s = new FileStream(filename, FileMode.Open);
                if (s != null)
                {
                    cfglen = s.Read(cbuf, 0, cbuf.Length);
                    s.Close();
                    if (cfglen == 0)
                    {
                        nret = (int)enum_code.ER_CFG_DATA;
                    }
                }
            }
            catch (Exception ex)
            {
                nret = (int)enum_code.ER_CFG_FILE;
            }
            return nret;
        }
        /// <summary>
        /// Header layout: byte 1 is the driver version and bytes 2–3 a value that must both match
        /// the port's nVerDrv and nDrvXh, or nothing is sent and the write fails. Byte 4 is stored
        /// in portNo.
        /// </summary>
        bool cfg2Port(byte[] buf, int len, PortNfc portNfc)
        {
            int istart = 0;
            int icmdlen = 0;
            int nret = 0;
            UInt32 itemp;
            byte tver;
            UInt32 txh;

            iCmd.buf2val(buf, 0, 1, out itemp);
            tver = (byte)itemp;

            iCmd.buf2val(buf, 1, 1, out itemp);
            nVerDrv = (byte)itemp;

            iCmd.buf2val(buf, 2, 2, out itemp);
            txh = itemp;

            if (nVerDrv != portNfc.nVerDrv
                || txh != portNfc.nDrvXh)
            {
                return false;
            }

            iCmd.buf2val(buf, 4, 1, out itemp);
            portNo = (byte)itemp;

            // Commands begin at offset 8, so bytes 5–7 are skipped.
            istart = 8;
            while (len > istart)
            {
                // findCmd moves istart to the start of the next command and returns its length;
                // reaching len means no command is left.
                icmdlen = iCmd.findCmd(buf, ref istart, len);
                if (istart >= len)
                {
                    break;
                }
                // Results from txCmd are summed, and the write counts as a success only if the
                // total is positive.
                nret += portNfc.txCmd(buf, istart, icmdlen);
                istart += icmdlen;
            }
            return nret > 0;
        }
        bool writeNtag(PortNfc portNfc)
        {
            bool bsucc = cfg2Port(cbuf, cfglen, portNfc);
            return bsucc;
        }
        public void info(string str)
        {
            Console.WriteLine(str);
        }
        public void debug(string str)
        {
        }

        /// <summary>
        /// Opens Feig readers, then serial, then HFR, with nport counting the ports still wanted.
        /// Example: with nport=2, Feig finds 1, so nport is 1 and istart is 1. Serial then finds 1,
        /// initPorts returns 2, and nport -= 2-1 gives 0, so the ports are open. If a family finds
        /// more ports than requested, nport goes negative and the early returns are skipped.
        /// </summary>
        int OpenPort()
        {
            int nfc_cnt;
            int nret;
            int nsave_cnt;
            int istart = 0;

            // Kept so the HFR stage can tell whether any port was found at all.
            nsave_cnt = nport;
            nret = loadCfg();
            if (nret != (int)enum_code.ER_NONE)
            {
                return nret;
            }
            debug(stopWatch.ElapsedMilliseconds + " ms 11");
            nfc_cnt = initPorts(MyStr.feigPortKey, istart);
            if (nfc_cnt > 0)
            {
                nport -= nfc_cnt;
                bopen = (0 == nport);
                if (bopen)
                {
                    return (int)enum_code.ER_NONE;
                }
                // Numbering for the next family continues after the ports already created.
                istart += nfc_cnt;
            }
            nfc_cnt = initPorts(MyStr.serialPortKey, istart);
            bopen = (nfc_cnt == (int)enum_code.ER_NONE);
            if (nfc_cnt > 0)
            {
                // initPorts counts every port so far; istart of them were already subtracted.
                nport -= nfc_cnt - istart;
                bopen = (0 == nport);
                if (bopen)
                {
                    return (int)enum_code.ER_NONE;
                }
                istart = nfc_cnt;
            }

            nfc_cnt = initPorts(MyStr.hfrPortKey, istart);
            bopen = (nfc_cnt == (int)enum_code.ER_NONE);
            if (nfc_cnt > 0)
            {
                nport -= nfc_cnt - istart;
                // nport equals nsave_cnt minus the size of lnfc, so this holds whenever at least
                // one port exists, even if fewer than requested.
                bopen = (nport != nsave_cnt);
                if (bopen)
                {
                    return (int)enum_code.ER_NONE;
                }
            }
            return (int)enum_code.ER_NO_NFC_PORT;
        }
        /// <summary>
        /// Meant to be called repeatedly. It returns ER_NONE while tags are pending, OP_END once no
        /// port is waiting, or the open error code.
        /// </summary>
        public int WaitAndWrite()
        {
            bool bsucc = false;
            int nret = (int)enum_code.ER_NONE;
            debug(stopWatch.ElapsedMilliseconds + " ms 1");
            if (!bopen)
            {
                nret = OpenPort();
                if (!bopen)
                {
                    info(getInfo(nret));
                    return nret;
                }
            }
            debug(stopWatch.ElapsedMilliseconds + " ms 2");
            foreach (PortNfc portNfc in lnfc)
            {

                portNfc.timer_ticks();
                if (portNfc.bFindDev
                    && portNfc.bFindDrv
                    && (portNfc.sta_wntag != (int)enum_code.OK_WR_NTAG))
                {
                    // A ready port in sta_id512 is written at once and left in sta_endRunCmd. On a
                    // later call a port not yet OK returns to sta_id512 with driver detection
                    // requested again, so a failed write is retried once the driver is found
                    // again.
                    if (portNfc.sta_setAll == enum_state.sta_id512)
                    {
                        portNfc.sta_setAll = enum_state.sta_RunCmd;
                        bsucc = writeNtag(portNfc);
                        portNfc.sta_setAll = enum_state.sta_endRunCmd;
                        if (bsucc)
                        {
                            portNfc.sta_wntag = (int)enum_code.OK_WR_NTAG;
                            debug(portNfc.portName + " write ntag:" + portNfc.getUid() + " OK");
                            info("OK " + portNfc.getUid());
                        }
                        else
                        {
                            portNfc.sta_wntag = (int)enum_code.ER_WR_NTAG;
                            debug(portNfc.portName + " write ntag:" + portNfc.getUid() + " ER");
                            info("ER " + portNfc.getUid());
                        }
                    }
                    else if (portNfc.sta_setAll == enum_state.sta_endRunCmd)
                    {
                        portNfc.sta_setAll = enum_state.sta_id512;
                        portNfc.bReqFindDrv = true;
                        portNfc.bFindDrv = false;
                    }
                }
                debug(stopWatch.ElapsedMilliseconds + " ms 3");
                // Pending port messages are passed to debug, which prints nothing, and then
                // cleared.
                if (portNfc.bmsg > 0)
                {
                    debug(portNfc.msg);
                    portNfc.msg = "";
                    portNfc.bmsg = 0;
                }
                // Checked after each port, so the value after the last port decides the return.
                if (isOpEnd())
                {
                    nret = (int)enum_code.OP_END;
                }
                debug(stopWatch.ElapsedMilliseconds + " ms 4");
            }
            return nret;
        }
        /// <summary>
        /// True when no port is still in WAIT_NTAG, so OK and ER results both count as done; an
        /// empty list also gives true.
        /// </summary>
        private bool isOpEnd()
        {
            bool bend = false;
            foreach (PortNfc portNfc in lnfc)
            {
                if (portNfc.sta_wntag == (int)enum_code.WAIT_NTAG)
                {
                    return bend;
                }
            }
            return true;
        }
        /// <summary>
        /// Each opened port is closed in list order.
        /// </summary>
        internal void CloseObj()
        {
            foreach (PortNfc portNfc in lnfc)
            {
                portNfc.CloseObj();
            }
        }
    }
}
