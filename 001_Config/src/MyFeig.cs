/*
 * Drives a USB RFID reader through the FEDM.Core ReaderModule and turns framed byte commands into
 * ISO15693 inventory, block reads and block writes. The reply is framed by MyCmd. A one-second
 * WinForms timer runs timer_tick, which handles discovery and health. When a find is requested
 * (breqFindDev), it claims free ports through getLdev, opens the first one with OpenDev and
 * confirms it with Check_dev. Once bfindDev is set, isReady polls the link. write acts only while
 * bfindDev is true. User-memory reads and writes search the tag handlers left by the latest UID
 * inventory, so rdUid has to run first. Claimed port names are shared with other reader classes
 * through the static MyNames registry.
 */
using FEDM.Core;
using FEDM.Core.IInfoGroup;
using FEDM.Core.TagHandler;
using FEDM.Core.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace Config
{
    public class MyFeig : Form
    {
        /// <summary>
        /// Builds reply frames with set_cmd and reads multi-byte numbers out of txbuf with buf2val
        /// and val2buf.
        /// </summary>
        MyCmd iCmd;
        string str_connect;
        string str_remove;

        /// <summary>
        /// Port names claimed by the last getLdev, each the feigPortKey prefix followed by a USB
        /// device ID; every entry is already registered in MyNames.
        /// </summary>
        public List<string> ldev;

        /// <summary>
        /// Name of the opened port; CloseObj releases this name from MyNames.
        /// </summary>
        string portName;

        FEDM.Core.ReaderModule iReader = null;

        /// <summary>
        /// Refreshed on every connection probe; reading it is itself the probe, because a failed
        /// read throws into the callers' catch blocks.
        /// </summary>
        private ReaderInfo iReaderInfo = null;

        /// <summary>
        /// Tag handlers from the most recent Inventory; the dictionary is replaced on each
        /// inventory, and listTagHandler is re-taken from it at the same moment.
        /// </summary>
        private Dictionary<string, FEDM.Core.TagHandler.TH_Base> iTagList = null;
        /// <summary>
        /// Searched by rdUserBlock and wrUserBlock for a UID match; it stays null until getUids has
        /// run once, and the resulting exception is caught there and yields 0.
        /// </summary>
        private Dictionary<string, FEDM.Core.TagHandler.TH_Base>.ValueCollection listTagHandler = null;

        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// True only when sizing the IHmTable returned 0; OpenDev does nothing without it.
        /// </summary>
        bool bInitDev = false;
        /// <summary>
        /// USB device ID parsed from the port name; -1 means none, and OpenDev then stops.
        /// </summary>
        private int handle = -1;
        /// <summary>
        /// bOpenDev is set once ConnectUSB and ReadReaderInfo both succeed; bfindDev is set by
        /// Check_dev and gates write.
        /// </summary>
        bool bOpenDev = false;
        bool breqFindDev = false;
        public bool bfindDev = false;

        bool bdebug = false;

        /// <summary>
        /// While bCareful is true, outdbi counts exceptions in nException; any exception logged
        /// with bCareful false resets the count to zero.
        /// </summary>
        bool bCareful = false;
        int nException = 0;

        public MyFeig(MyCmd iCmd, string str_connect, string str_remove, bool bdebug)
        {
            // Runs first because it creates timer1, which OpenDev later enables.
            InitializeComponent();
            this.iCmd = iCmd;
            this.str_connect = str_connect;
            this.str_remove = str_remove;
            this.bdebug = bdebug;

            ldev = new List<string>();

            iReader = new FEDM.Core.ReaderModule();
            if (null != iReader)
            {
                // bInitDev records whether SetSize returned 0 for a table of 50 entries.
                uint maxSize = 50;
                int iResult = iReader.IHmTable.SetSize(maxSize);
                bInitDev = iResult == 0;
            }
        }

        /// <summary>
        /// Static, so all instances share the previous scan count and the rise counter.
        /// </summary>
        static int hasNewDevTimes = 1;
        static int ndev0 = 0;
        /// <summary>
        /// Reports true when the USB scan count is higher than at the previous call. With
        /// hasNewDevTimes at 1, the first rise decrements it to 0 and is reported at once; further
        /// consecutive rises go negative and still report true. A call with no rise resets the
        /// counter to 1.
        /// </summary>
        public static bool hasNeDev()
        {

            bool b = false;

            try
            {
                List<UsbManager.ScanListItem> scanList = UsbManager.Instance.Scan(15);
                int ndev = scanList.Count;

                b = ndev > ndev0;

                if (b)
                {
                    hasNewDevTimes--;
                    if (hasNewDevTimes > 0)
                        b = false;
                }
                else
                {
                    hasNewDevTimes = 1;
                }


                // Stored on every call, so a given rise is reported only once; for example, counts
                // 0, 2, 2 give true and then false.
                ndev0 = ndev;

            }
            catch (Exception e)
            {
                // Resetting to 0 makes the next successful scan that finds any device report a
                // rise.
                ndev0 = 0;
                Debug.Write(e.Message);
            }

            return b;
        }

        internal void OpenDev(string portName)
        {
            // For example, the feigPortKey prefix followed by "7" gives handle 7; a name without
            // the prefix gives -1, and nothing is opened.
            handle = getHandle(portName);

            if (handle != -1)
                if (bInitDev)
                {
                    try
                    {
                        // If ConnectUSB or ReadReaderInfo throws, bOpenDev and the timer stay as
                        // they were. bfindDev is not set here; Check_dev sets it on a later tick.
                        iReader.IPort.ConnectUSB((uint)handle);
                        iReaderInfo = iReader.IInfo.ReadReaderInfo();

                        this.portName = portName;
                        bOpenDev = true;

                        // Starts the one-second polling that runs Check_dev and then isReady.
                        timer1.Enabled = true;
                    }
                    catch (Exception e)
                    {
                        outdbi(e.Message);
                    }
                }
        }

        internal void CloseDev()
        {
            // The flags are cleared only when DisConnect returns; if it throws, they keep their
            // old values.
            try
            {
                iReader.IPort.DisConnect();
                bOpenDev = false;
                bfindDev = false;
            }
            catch (Exception e)
            {
                outdbi(e.Message);
            }
        }

        internal void CloseObj()
        {
            try
            {
                // The timer stops before disconnecting, so no tick can reconnect during teardown.
                timer1.Enabled = false;

                CloseDev();
                MyNames.del(portName);

            }
            catch (Exception e)
            {
                outdbi(e.Message);
            }
        }


        /// <summary>
        /// Dispatches on txbuf[1] and txbuf[2] and takes the length from txbuf[3]. Only the pairs
        /// (167,3), (169,2) and (169,3) are handled; any other pair, or a call made while bfindDev
        /// is false, returns 0 and leaves rxbuf untouched. The return value is the rxlen that the
        /// handler set.
        /// </summary>
        internal byte write(byte[] txbuf, byte txlen, bool p1, bool p2, byte[] rxbuf)
        {
            byte rxlen = 0;

            if (!bfindDev)
                return rxlen;


            byte cmd1 = txbuf[1];
            byte cmd2 = txbuf[2];
            int len = txbuf[3];

            int rslt;

            if (cmd1 == 167)
            {
                if (cmd2 == 3)
                {
                    rslt = wrUserMem(txbuf, rxbuf, ref rxlen, cmd2, ref len);
                }
            }
            else if (cmd1 == 169)
            {
                if (cmd2 == 2)
                {
                    rslt = rdUid(txbuf, rxbuf, ref rxlen, cmd2, ref len);
                }
                else if (cmd2 == 3)
                {
                    rslt = rdUserMem(txbuf, rxbuf, ref rxlen, cmd2, ref len);
                }
            }

            return rxlen;
        }

        /// <summary>
        /// Replies with the UIDs of the inventoried tags, 8 bytes each, framed by set_cmd with code
        /// 170. For example, 3 tags give lenu = 24 data bytes. Nothing is written when no tag was
        /// found.
        /// </summary>
        private int rdUid(byte[] txbuf, byte[] rxbuf, ref byte rxlen, byte cmd2, ref int len)
        {
            int rslt;
            //txbuf:5 04+cmd2+len+5bit+crc
            //rxbuf:255 ff+cmd2+len+pcf_list+crc

            ISO15693_UIDPARAM invPrm = new ISO15693_UIDPARAM();


            // 200 bytes hold the 25 UIDs at most that getUids collects.
            invPrm.uid = new byte[200];
            rslt = getUids(ref invPrm);

            if (rslt > 0)
            {
                byte nrx = 0;
                byte[] data = new byte[256];
                uint lenu = invPrm.num * 8;
                nrx = (byte)MyUtil.buf2buf(data, nrx, invPrm.uid, 0, (byte)lenu);
                iCmd.set_cmd(170, cmd2, nrx, data, rxbuf, out nrx, out rxlen, 0);
                rxlen--;
            }

            return rslt;
        }
        /// <summary>
        /// Runs a fresh Inventory, replacing iTagList and listTagHandler, then packs the first 8
        /// bytes of each tag's converted IDD string back to back into pUid.uid. It returns the
        /// number packed, capped at 25 to fit the 200-byte buffer; 0 means no tags or an exception.
        /// </summary>
        private int getUids(ref ISO15693_UIDPARAM pUid)
        {
            int ret = 0;

            try
            {
                byte[] puid = pUid.uid;
                int k = 0;

                //inventory to Dictionary
                iTagList = iReader.ITag.Inventory(true, 0, 1);
                listTagHandler = iTagList.Values;

                foreach (TH_Base iTag in listTagHandler)
                {
                    uint tagType = iTag.GetTagHandlerType();
                    // ISO15693
                    byte[] uid = FEDM.Core.Utility.HexConvert.HexStringToByteArray(iTag.GetIDD(), 0, 16);
                    k = MyUtil.buf2buf(puid, k, uid, 0, 8);
                    ret++;
                    // 25 × 8 = 200 bytes, the size allocated by rdUid.
                    if (ret >= 25)
                        break;
                }
                pUid.num = (uint)ret;
            }
            catch (Exception e)
            {
                outdbi(e.Message);
            }

            return ret;

        }
        /// <summary>
        /// Reads user memory from one tag addressed by UID. txbuf[4..11] is the UID, txbuf[12..13]
        /// the byte address and txbuf[14] the byte count. Both byte values are divided by 4 to give
        /// 4-byte blocks. For example, address 16 with count 10 gives block 4 and 2 blocks, so only
        /// 8 bytes are read.
        /// </summary>
        private int rdUserMem(byte[] txbuf, byte[] rxbuf, ref byte rxlen, byte cmd2, ref int len)
        {
            int rslt;
            //txbuf:5 04+cmd2+len+uid7+addr2+n1+cksum5
            //rxbuf:255 ff+cmd2+len+效验块n2+內存数据n1+crc
            //ISO15693命令函数的參數配置: DB, Block, FF – data, FF-SecData
            byte[] puid = new byte[8];
            byte[] data = new byte[4096];
            byte[] secData = new byte[4096];
            ISO15693_BLOCKPARAM Block;
            Block = new ISO15693_BLOCKPARAM();
            Block.block = new byte[128];


            MyUtil.buf2buf(puid, 0, txbuf, 4, 8);

            uint no;
            iCmd.buf2val(txbuf, 12, 2, out no);
            Block.addr = no/4;
            iCmd.buf2val(txbuf, 14, 1, out no);
            Block.num = no/4;
            // 128 bytes is 32 blocks, the size of Block.block.
            if (Block.num * 4 > Block.block.Length)
                return 0;

            rslt = rdUserBlock(puid, ref Block);

            if (rslt > 0)
            {
                byte nrx = 0;
                byte[] data1 = new byte[256];
                // The reply echoes the 10 request bytes holding the UID and address, followed by
                // num × 4 data bytes; at most 138 bytes, within the 256-byte buffer.
                nrx = (byte)MyUtil.buf2buf(data1, nrx, txbuf, 4, 10);
                no = Block.num * 4;
                nrx = (byte)MyUtil.buf2buf(data1, nrx, Block.block, 0, (byte)no);
                iCmd.set_cmd(170, cmd2, nrx, data1, rxbuf, out nrx, out rxlen, 0);
                rxlen--;
            }

            return rslt;
        }
        /// <summary>
        /// Works on the handlers from the last inventory and returns bytes read, or 0 when no
        /// handler matches, the read fails or an exception occurs.
        /// </summary>
        private int rdUserBlock(byte[] pUid, ref ISO15693_BLOCKPARAM pBlock)
        {
            int ret = 0;

            try
            {
                foreach (TH_Base iTag in listTagHandler)
                {
                    uint tagType = iTag.GetTagHandlerType();
                    // ISO15693
                    byte[] uid = FEDM.Core.Utility.HexConvert.HexStringToByteArray(iTag.GetIDD(), 0, 16);
                    // Only the first 8 bytes are compared; tags with any other UID are skipped.
                    if (!MyUtil.isEqual(uid, pUid, 8))
                        continue;



                    uint bksz = 4;
                    byte[] pdata = null;
                    int k = 0;
                    byte[] puser = pBlock.block;

                    // bksz is overwritten with the block size the call reports; the byte count
                    // returned is num × bksz.
                    uint laststatus = iTag.ReadMultipleBlocks(pBlock.addr, pBlock.num, out bksz, out pdata);

                    if (laststatus == 0)
                    {
                        ret = (int)(pBlock.num * bksz);
                        MyUtil.buf2buf(puser, k, pdata, 0, ret);
                    }
                    else
                        Console.WriteLine(iReader.GetStatusText(iReader.GetLastStatus()));

                    // Only the first matching tag is tried, whether the read succeeded or not.
                    break;
                }
            }
            catch (Exception e)
            {
                outdbi(e.Message);
                ret = 0;
            }

            return ret;
        }

        /// <summary>
        /// Writes user memory to one tag by UID. The txbuf layout is the same as for a read, but
        /// the data starts at txbuf[14] and its length comes from the frame length.
        /// </summary>
        private int wrUserMem(byte[] txbuf, byte[] rxbuf, ref byte rxlen, byte cmd2, ref int len)
        {
            int rslt;
            //txbuf:5 04+cmd2+len+uid7+addr2+n1+cksum5
            //rxbuf:255 ff+cmd2+len+效验块n2+n1+crc
            //ISO15693命令函数的參數配置: DB, Block, FF – data, FF-SecData
            byte[] puid = new byte[8];
            byte[] data = new byte[4096];
            byte[] secData = new byte[4096];
            ISO15693_BLOCKPARAM Block;
            Block = new ISO15693_BLOCKPARAM();
            Block.block = new byte[128];


            MyUtil.buf2buf(puid, 0, txbuf, 4, 8);

            uint no;
            iCmd.buf2val(txbuf, 12, 2, out no);
            // Removing the 10 header bytes (8 UID and 2 address) leaves the data length. For
            // example, 18 gives 8 bytes, which is 2 blocks.
            len -= 10;
            Block.addr = no/4;
            // Integer division drops a tail that is not a multiple of 4; 10 data bytes give 2
            // blocks, and 2 bytes are not written.
            Block.num = (uint)(len / 4);
            if (len > Block.block.Length)
                return 0;
            MyUtil.buf2buf(Block.block, 0, txbuf, 14, len);

            rslt = wrUserBlock(puid, Block);

            if(rslt > 0)
            {
                byte[] data1 = new byte[64];
                byte nrx = 0;
                // The reply echoes the UID and address, adds the field built by val2buf and is
                // framed with code 168.
                nrx = (byte)MyUtil.buf2buf(data1, nrx, txbuf, 4, 10);
                nrx = iCmd.val2buf(data1, nrx, 1, 0);
                iCmd.set_cmd(168, cmd2, nrx, data1, rxbuf, out nrx, out rxlen, 0);
                rxlen--;
            }

            return rslt;

        }
        /// <summary>
        /// Writes pBlock to the first inventoried tag whose UID matches, with a fixed block size of
        /// 4. It returns num × 4 on status 0 and 0 otherwise.
        /// </summary>
        private int wrUserBlock(byte[] pUid, ISO15693_BLOCKPARAM pBlock)
        {
            int ret = 0;

            try
            {
                foreach (TH_Base iTag in listTagHandler)
                {
                    uint tagType = iTag.GetTagHandlerType();
                            // ISO15693
                    byte[] uid = FEDM.Core.Utility.HexConvert.HexStringToByteArray(iTag.GetIDD(), 0, 16);
                    if (!MyUtil.isEqual(uid, pUid, 8))
                        continue;



                    uint bksz = 4;
                    byte[] puser = pBlock.block;

                    uint laststatus = iTag.WriteMultipleBlocks(pBlock.addr, pBlock.num, bksz, puser);

                    if (laststatus == 0)
                    {
                        ret = (int)(pBlock.num * bksz);
                        
                    }
                    else
                        Console.WriteLine(iReader.GetStatusText(iReader.GetLastStatus()));

                    break;
                }
            }
            catch (Exception e)
            {
                outdbi(e.Message);
            }

            return ret;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer_tick();
        }

        /// <summary>
        /// Called each second. A found device is only probed. Otherwise a requested rescan may open
        /// a new port, and an open port is checked with bCareful set, so exceptions during the
        /// check are counted.
        /// </summary>
        internal void timer_tick()
        {
            if (bfindDev)
            {
                isReady();
            }
            else
            {

                if (breqFindDev)
                {
                    breqFindDev = false;
                    // 0 means no limit: every free port is claimed.
                    getLdev(0);
                    if (ldev.Count > 0)
                    {
                        portName = ldev[0];
                        OpenDev(portName);
                        // Only the first claimed port is kept. The others are released from
                        // MyNames so that other instances can claim them.
                        ldev.Remove(portName);

                        if (ldev.Count > 0)
                        {
                            for (int i = 0; i < ldev.Count; i++)
                            {
                                MyNames.del(ldev[i]);
                            }
                        }
                    }
                }

                // Check_dev leaves bOpenDev set after a failed check, so every later tick retries
                // until the reader answers.
                if (bOpenDev)
                {
                    bCareful = true;
                    bfindDev = Check_dev();
                }
            }
        }



        /// <summary>
        /// Clears bfindDev when the reader no longer answers. A throw from ReadReaderInfo or
        /// IsConnected clears it as well, through the catch.
        /// </summary>
        private void isReady()
        {
            bool b = false;

            try
            {
                b = bInitDev && bOpenDev;
                if (b)
                {
                    // check if device is connected
                    iReaderInfo = iReader.IInfo.ReadReaderInfo();
                    b = iReader.IPort.IsConnected();
                }

                if (!b)
                {
                    bfindDev = false;
                }
            }
            catch (Exception e)
            {
                outdbi(e.Message);
                bfindDev = false;
            }

        }

        /// <summary>
        /// Returns the number that follows feigPortKey, or -1 when the key is absent.
        /// </summary>
        static private int getHandle(string portName)
        {
            if (!portName.Contains(MyStr.feigPortKey))
                return -1;

            return MyUtil.ToInt(portName.Replace(MyStr.feigPortKey, ""));
        }

        /// <summary>
        /// Scans USB and appends one name per device ID not already in the list. It returns true if
        /// any name was added, or false on no devices or an exception.
        /// </summary>
        bool getDevs(ref List<string> ldev)
        {

            bool bch = false;

            try
            {
                List<UsbManager.ScanListItem> scanList = UsbManager.Instance.Scan(15);


                if (scanList.Count > 0)
                {

                    foreach (UsbManager.ScanListItem item in scanList)
                    {
                        
                        uint scanhandle = item.deviceID;
                        string str = MyStr.feigPortKey + Convert.ToString(scanhandle);

                        if (!ldev.Contains(str))
                        {
                            ldev.Add(str);
                            bch = true;
                        }
                    }

                }
            }
            catch (Exception e)
            {
                outdbi(e.Message);
            }

            return bch;
        }



        /// <summary>
        /// Rebuilds ldev with the free ports, claiming each one in MyNames as it goes. A positive
        /// maxnp stops after that many claims; for example, 1 keeps only the first free port.
        /// </summary>
        public List<string> getLdev(int maxnp)
        {
            Stopwatch sw = new Stopwatch();
            sw.Reset();
            sw.Start();

            bCareful = false;

            // free buffer
            ldev.Clear();

            // Releases this instance's own port first, so the loop below can claim it again.
            if (!MyNames.beFree(portName))
            {
                MyNames.del(portName);
            }

            List<string> ldevc = new List<string>();
            getDevs(ref ldevc);
            int nadd = 0;
            foreach (string str in ldevc)
            {

                if (isFreeReader(str))
                {
                    ldev.Add(str);
                    nadd++;

                    if (nadd >= maxnp && maxnp > 0)
                        break;
                }
                debug(sw.ElapsedMilliseconds + "ms 1111 " + str);
            }

            return ldev;


        }


        /// <summary>
        /// Claims str in MyNames when nobody holds it. True means the caller now owns the name.
        /// </summary>
        private bool isFreeReader(string str)
        {

            bool b = false;

            try
            {

                if (MyNames.beFree(str))
                {
                    MyNames.add(str);
                    b = true;
                }

            }
            catch (Exception e)
            {
                outdbi(e.Message);
            }
            return b;
        }

        /// <summary>
        /// Returns true when the reader answers. On failure it disconnects the port, while bOpenDev
        /// stays set.
        /// </summary>
        bool Check_dev()
        {

            bool b = false;

            try
            {

                if (check_dev_ack())
                {
                    b = true;
                }
                else
                {
                    iReader.IPort.DisConnect();
                }
            }
            catch (Exception e)
            {
                outdbi(e.Message + " nException = " + nException + "\n");
            }

            return b;
        }

        /// <summary>
        /// Reconnects on the stored handle each time, then reads the reader info and asks
        /// IsConnected. Any exception gives false.
        /// </summary>
        bool check_dev_ack()
        {
            bool b = false;

            try
            {
                b = bInitDev && bOpenDev;
                if (b)
                {
                    // check if device is connected
                    iReader.IPort.ConnectUSB((uint)handle);
                    iReaderInfo = iReader.IInfo.ReadReaderInfo();
                    b = iReader.IPort.IsConnected();
                }
            }
            catch (Exception e)
            {
                b = false;
                outdbi(e.Message);
            }

            return b;
        }

        internal string getsReader()
        {
            return portName;
        }

        /// <summary>
        /// nException is shown only in debug output.
        /// </summary>
        void outdbi(string msg)
        {
            if (bCareful)
                nException++;
            else
                nException = 0;

            if (bdebug)
                Debug.Write(msg + " nE = " + nException);
        }
        public void debug(string str)
        {
            if (bdebug)
                Console.WriteLine(str);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer fires every 1000 ms. A WinForms timer starts disabled, so nothing polls until
        /// OpenDev enables it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // MyFeig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "MyFeig";
            this.Text = "MyFeig";
            this.ResumeLayout(false);
        }
    }
}
