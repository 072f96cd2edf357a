/*
 * Drives a USB HF reader through the native hfReaderDll calls and answers the same framed commands
 * as MyFeig. Every call addresses the reader by its USB device ID with host address 0 and reader
 * address 1. Unlike MyFeig, reads and writes go to a tag by UID directly, with no earlier
 * inventory needed. OpenDev writes a fixed configuration through init. A one-second timer then
 * probes with hfReaderGetVersion, rescans when a find is requested (breqFindDev), and releases the
 * port when the reader stops answering. Port ownership is shared through MyNames. Discovery uses
 * hfReaderScanUsbList, while the static hasNewDev counts HID entries through WMI.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;

namespace Config
{
    public class MyHfr : Form
    {
        MyCmd iCmd;
        string str_connect;
        string str_remove;

        bool bdebug;

        public List<string> ldev;

        bool bInitDev = false;
        bool bOpenDev = false;
        bool breqFindDev = false;

        public bool bfindDev = false;


        /// <summary>
        /// Passed to every DLL call; init sets both back to these values before configuring.
        /// </summary>
        ushort srcAddr = 0x0000; //主机地址,HEX
        ushort targetAddr = 0x0001; //读头地址,HEX

        public bool bCareful = false;

        private string portName = "";
        /// <summary>
        /// USB device ID parsed from portName; -1 means no open device.
        /// </summary>
        private int handle = -1;
        public int nException = 0;

        public string sReader;

        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;


        public MyHfr(MyCmd iCmd, string str_connect, string str_remove, bool bdebug)
        {
            InitializeComponent();
            this.iCmd = iCmd;
            this.str_connect = str_connect;
            this.str_remove = str_remove;
            this.bdebug = bdebug;

            ldev = new List<string>();


            // No setup is done here, so OpenDev is always allowed to try.
            bInitDev = true;
        }

        /// <summary>
        /// Static and shared; a surplus has to be seen on two consecutive hasNewDev calls before it
        /// is reported.
        /// </summary>
        static int hasNewDevTimes = 2;

        /// <summary>
        /// Exceptions from loading are written to Debug output and not rethrown.
        /// </summary>
        public static void initDll()
        {
            try
            {
                hfReaderDll.LoadLibrary("HFReader.dll");
            }
            catch (Exception e)
            {
                Debug.Write(e.Message);
            }
        }

        // check num of hfr ventor,product, must >=2 

        public static bool hasNewDev()
        {
            // Compares matching HID entries with the hfr names already claimed in MyNames, not
            // with the previous scan. Starting at 2, the first call with a surplus decrements the
            // counter to 1 and returns false, and the second returns true. A call without a
            // surplus resets the counter to 2. For example, 2 entries with 1 claimed is a surplus.
            bool b = false;
            try
            {
                List<string> PNPDevices = GetUSBDevices(0x0505, 0x5050);
                int ndev = PNPDevices.Count;
                int n = MyNames.NumOfDevs(MyStr.hfrPortKey);

                b = ndev > n;

                if (b)
                {
                    hasNewDevTimes--;
                    if (hasNewDevTimes > 0)
                        b = false;
                }
                else
                {
                    hasNewDevTimes = 2;
                }
            }
            catch (Exception e)
            {
                Debug.Write(e.Message);
            }

            return b;
        }

        /// <summary>
        /// Builds the prefix "HID\VID_0505&amp;PID_5050" with X4 formatting and counts every
        /// Win32_PNPEntity whose PNPDeviceID contains it.
        /// </summary>
        private static List<string> GetUSBDevices(ushort vid, ushort pid)
        {
            List<string> ldev = new List<string>();
            // 搜索所有HID(Human Interface Device)设备
            string strHIDID = @"HID\VID_" + String.Format("{0:X4}", vid) + @"&PID_" + String.Format("{0:X4}", pid);


            // 使用Win32_PNPEntity类获取已即插即用系统识别的设备
            ManagementObjectCollection collection; // System.Management.ManagementObjectCollection
            using (var searcher = new ManagementObjectSearcher("Select * From Win32_PNPEntity"))
                collection = searcher.Get();

            foreach (var device in collection)
            {
                string id = (string)device.GetPropertyValue("PNPDeviceID");
                if (id.Contains(strHIDID))
                    ldev.Add(id);
            }

            collection.Dispose();
            return ldev;
        }
        //////////////////////////////////////////
        //
        //函数: "hfReaderGetConfig"
        //源地址:"0", 读头地址: "1"
        ///////////////////////////////////////////
        private bool init()
        {
            // Returns true only when both the get and the set of the configuration return a
            // positive value; without a handle it returns false at once.
            bool b = false;
            if (handle == -1)
                return b;

            srcAddr = 0x0000;
            targetAddr = 0x0001;

            byte[] rs = new byte[1024];
            byte[] front = new byte[1024];
            HFREADER_CONFIG hfrconfig = new HFREADER_CONFIG();


            int n;


            // The read comes first, so fields not overridden below keep the reader's current
            // values when the configuration is written back.
            n = hfReaderDll.hfReaderGetConfig(handle, srcAddr, targetAddr, ref hfrconfig, rs, front);
            if (!(n > 0))
                return b;

            hfrconfig.workMode = 0x00;
            hfrconfig.cmdMode = 0x01;
            hfrconfig.uidSendMode = 0x01;
            hfrconfig.beepStatus = 0x01;
            hfrconfig.afiCtrl = 0x00;
            hfrconfig.tagStatus = 0x00;

            hfrconfig.baudrate = 0x07;

            // Keeps the reader's address equal to targetAddr, which every later call uses.
            hfrconfig.readerAddr = targetAddr;


            n = hfReaderDll.hfReaderSetConfig(handle, srcAddr, targetAddr, ref hfrconfig, rs, front);

            b = n > 0;

            return b;


        }

        /// <summary>
        /// Parses the handle, configures the reader through init, and sets bfindDev at once on
        /// success, enabling the timer as well. On failure it closes the USB handle and resets it
        /// to -1. It returns true only on success.
        /// </summary>
        internal bool OpenDev(string portName)
        {
            bool b = false;
            if (!bInitDev)
                return b;


            try
            {
                handle = getHandle(portName);
                if (handle == -1)
                    return b;

                this.portName = portName;
                bOpenDev = init();
                bfindDev = bOpenDev;
                if (bOpenDev)
                {
                    b = true;
                    timer1.Enabled = true;
                }
                else
                {
                    hfReaderDll.hfReaderCloseUsb(handle);
                    handle = -1;
                }
            }
            catch (Exception e)
            {
                outdbi(e.Message);
            }

            return b;
        }

        static private int getHandle(string portName)
        {
            if (!portName.Contains(MyStr.hfrPortKey))
                return -1;

            return MyUtil.ToInt(portName.Replace(MyStr.hfrPortKey, ""));


        }

        /// <summary>
        /// Dispatches like MyFeig.write. Only (167,3), (169,2) and (169,3) are handled, and nothing
        /// is sent while bfindDev is false. The return value is the rxlen set by the handler.
        /// </summary>
        internal byte write(byte[] txbuf, byte txlen, bool responseExpected, bool waitAfterSend, byte[] rxbuf)
        {
            byte rxlen = 0;

            if (!bfindDev)
                return rxlen;



            byte cmd1 = txbuf[1];
            byte cmd2 = txbuf[2];
            int len = txbuf[3];

            int n_rslt;

            if (cmd1 == 167)
            {
                if (cmd2 == 3)
                {
                    n_rslt = wrUserMem(txbuf, rxbuf, ref rxlen, cmd2, ref len);
                }
            }
            else if (cmd1 == 169)
            {
                if (cmd2 == 2)
                {
                    n_rslt = rdUid(txbuf, rxbuf, ref rxlen, cmd2, ref len);
                }
                else if (cmd2 == 3)
                {
                    n_rslt = rdUserMem(txbuf, rxbuf, ref rxlen, cmd2, ref len);
                }
            }

            return rxlen;
        }

        /// <summary>
        /// Reads the UIDs through the DLL on one antenna and returns the frame's rxlen. It returns
        /// 0 when the call fails or finds no tag, and then rxbuf is not written.
        /// </summary>
        private int rdUid(byte[] txbuf, byte[] rxbuf, ref byte rxlen, byte cmd2, ref int len)
        {
            int rslt;
            //txbuf:5 04+cmd2+len+5bit+crc
            //rxbuf:255 ff+cmd2+len+pcf_list+crc

            ISO15693_UIDPARAM invPrm = new ISO15693_UIDPARAM();
            byte[] rs = new byte[4096];
            byte[] front = new byte[4096];
            byte antenna = 1; //1 单天线; 2 双天线


            invPrm.uid = new byte[200];
            rslt = hfReaderDll.iso15693GetUid(handle, srcAddr, targetAddr, antenna, ref invPrm, rs, front);

            if (rslt <= 0 || invPrm.num == 0)
            {
                return 0;
            }
            else
            {
                byte nrx = 0;
                byte[] data = new byte[256];
                uint lenu;
                lenu = invPrm.num * 8;
                // 8 bytes per UID; for example, 2 tags give 16 bytes.
                nrx = (byte)MyUtil.buf2buf(data, nrx, invPrm.uid, 0, (byte)lenu);

                iCmd.set_cmd(170, cmd2, nrx, data, rxbuf, out nrx, out rxlen, 0);
                rxlen -= 1;

                rslt = rxlen;

                return rslt;
            }

        }

        /// <summary>
        /// Same request layout as MyFeig: UID at 4, byte address at 12 and byte count at 14, the
        /// last two divided by 4 into blocks. The DLL reads the tag by UID, and num × 4 bytes of
        /// Block.block follow the 10 echoed bytes in the reply.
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
            Block.addr = no / 4;

            iCmd.buf2val(txbuf, 14, 1, out no);
            Block.num = no / 4;
            // Caps the read at the 128-byte Block.block, which is 32 blocks.
            if (Block.num * 4 > Block.block.Length)
                return 0;

            rslt = hfReaderDll.iso15693ReadBlock(handle, srcAddr, targetAddr, puid, ref Block, data, secData);


            if (rslt <= 0)
            {
                return 0;
            }
            else
            {
                byte nrx = 0;
                byte[] data1 = new byte[256];
                nrx = (byte)MyUtil.buf2buf(data1, nrx, txbuf, 4, 10);
                no = Block.num * 4;
                nrx = (byte)MyUtil.buf2buf(data1, nrx, Block.block, 0, (byte)no);

                iCmd.set_cmd(170, cmd2, nrx, data1, rxbuf, out nrx, out rxlen, 0);
                rxlen -= 1;

                rslt = rxlen;

                return rslt;
            }
        }
        /// <summary>
        /// Takes the data length from txbuf[3] minus the 10 UID and address bytes, then writes
        /// whole 4-byte blocks by UID. For example, 18 gives 8 bytes in 2 blocks. The reply echoes
        /// the header and adds the val2buf field, framed with code 168.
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
            len -= 10;
            Block.addr = no / 4;
            Block.num = (uint)(len / 4);
            if (len > Block.block.Length)
                return 0;
            MyUtil.buf2buf(Block.block, 0, txbuf, 14, len);

            rslt = hfReaderDll.iso15693WriteBlock(handle, srcAddr, targetAddr, puid, ref Block, data, secData);


            if (rslt <= 0)
            {
                return 0;
            }
            else
            {
                // 32 bytes hold the 10 echoed bytes plus the val2buf field.
                byte[] data1 = new byte[32];
                byte nrx = 0;
                nrx = (byte)MyUtil.buf2buf(data1, nrx, txbuf, 4, 10);
                nrx = iCmd.val2buf(data1, nrx, 1, 0);

                iCmd.set_cmd(168, cmd2, nrx, data1, rxbuf, out nrx, out rxlen, 0);
                rxlen -= 1;

                rslt = rxlen;

                return rslt;
            }

        }
        /// <summary>
        /// Only stops polling and clears the flags; the USB handle and the MyNames claim stay held
        /// until CloseObj.
        /// </summary>
        internal void CloseDev()
        {
            timer1.Enabled = false;
            bOpenDev = false;
            bfindDev = false;
        }

        /// <summary>
        /// Stops the timer first, then releases the name and closes the USB handle. handle is set
        /// back to -1, so a second call does not close it again.
        /// </summary>
        internal void CloseObj()
        {
            try
            {
                timer1.Enabled = false;


                bOpenDev = false;
                bfindDev = false;
                MyNames.del(portName);
                portName = "";

                if (handle != -1)
                {
                    hfReaderDll.hfReaderCloseUsb(handle);
                    handle = -1;
                }


            }
            catch (Exception e)
            {
                outdbi(e.Message);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer_tick();
        }

        /// <summary>
        /// Same state machine as MyFeig: probe when found, otherwise rescan on request, then check
        /// an open port with bCareful set so exceptions are counted.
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
                    getLdev(0);
                    if (ldev.Count > 0)
                    {
                        portName = ldev[0];
                        OpenDev(portName);
                        // The other claimed ports are released so that other instances can take
                        // them.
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

                if (bOpenDev)
                {
                    bCareful = true;
                    bfindDev = Check_dev();
                }
            }
        }



        /// <summary>
        /// Returns whether the reader still answers hfReaderGetVersion, and clears bfindDev when it
        /// does not or when an exception is thrown.
        /// </summary>
        private bool isReady()
        {
            bool b = false;

            try
            {
                b = bInitDev && bOpenDev;
                if (b)
                {
                    // check if device is connected

                    b = check_dev_ack(portName);
                    if (!b)
                    {
                        bfindDev = false;
                    }
                }
            }
            catch (Exception e)
            {
                bfindDev = false;
                outdbi(e.Message);
            }

            return b;
        }
        /// <summary>
        /// Asks the DLL for device IDs with VID 0x0505 and PID 0x5050 into a 256-entry array. Each
        /// new ID becomes hfrPortKey plus the ID. It returns true if anything was added.
        /// </summary>
        bool getDevs(ref List<string> ldev)
        {

            bool bch = false;

            try
            {

                int iSizeOfList;
                int[] iDeviceIDList = new int[256];

                // 扫描USB端口，获取设备ID
                iSizeOfList = hfReaderDll.hfReaderScanUsbList(0x0505, 0x5050, iDeviceIDList);
                if (!(iSizeOfList > 0))
                    return bch;

                for (int i = 0; i < iSizeOfList; i++)
                {

                    int scanhandle = iDeviceIDList[i];
                    string str = MyStr.hfrPortKey + Convert.ToString(scanhandle);

                    if (!ldev.Contains(str))
                    {
                        ldev.Add(str);
                        bch = true;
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
        /// Same as MyFeig.getLdev: releases its own port, then claims each free scanned port, and a
        /// positive maxnp limits how many are claimed.
        /// </summary>
        public List<string> getLdev(int maxnp)
        {
            Stopwatch sw = new Stopwatch();
            sw.Reset();
            sw.Start();

            bCareful = false;

            // free buffer
            ldev.Clear();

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
        /// A true result means this caller has just claimed str in MyNames.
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
        /// On a failed probe it releases the claim, closes the USB handle and clears portName.
        /// bOpenDev stays set, and with portName cleared, later checks find no handle and return
        /// false until a port is opened again.
        /// </summary>
        bool Check_dev()
        {

            bool b = false;
            List<string> ldev = new List<string>();

            try
            {

                if (check_dev_ack(portName))
                {
                    b = true;
                }
                else
                {
                    handle = getHandle(portName);
                    if (handle != -1)
                    {
                        MyNames.del(portName);
                        hfReaderDll.hfReaderCloseUsb(handle);
                        portName = "";
                    }
                }
            }
            catch (Exception e)
            {
                outdbi(e.Message);
            }


            return b;
        }

        /// <summary>
        /// Probes with hfReaderGetVersion on the handle parsed from the given name rather than the
        /// stored field. A name without hfrPortKey gives false without any call.
        /// </summary>
        bool check_dev_ack(string portName)
        {
            bool b = false;

            try
            {
                byte[] rs = new byte[4096];
                byte[] front = new byte[4096];
                HFREADER_VERSION version;
                version = new HFREADER_VERSION();

                int hand = getHandle(portName);

                if(hand == -1)
                    return b;

                int v = hfReaderDll.hfReaderGetVersion(hand, srcAddr, targetAddr, ref version, rs, front);

                b = v > 0;
            }
            catch (Exception e)
            {
                outdbi(e.Message);
            }

            return b;
        }

        internal string getsReader()
        {
            return portName;
        }

        /// <summary>
        /// nException counts exceptions while bCareful is set and resets on any other exception; it
        /// is shown only in debug output.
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
        /// The timer fires every 1000 ms and starts disabled until OpenDev succeeds.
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
            // MyHfr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "MyHfr";
            this.Text = "MyHfr";
            this.ResumeLayout(false);
        }
    }
}
