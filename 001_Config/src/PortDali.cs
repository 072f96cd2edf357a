using System;
using System.Windows.Forms;
using System.Resources;

namespace Config
{
    /// <summary>
    /// DALI port: a USB HID adapter (0x04CC:0x0802) in front of the DALI bus. Driver frames
    /// (3A c1 c2 n payload cs 0D 0A, c1 below 0xA5) go to the adapter as they are and it relays
    /// them to the driver; the driver's answer frame comes back the same way. Plain DALI commands
    /// go as A5 frames holding one (address, command, type) triplet, and the adapter answers each
    /// with 3A A6 01 n: n = 0 when no backward frame came, n = 1 with the answer byte, n = 3 with
    /// the answer and two signed timing values for a measuring query (type 2).
    /// </summary>
    public partial class PortDali : Form
    {
        public bool bfinddev = false;
        public bool bfinddrv = false;
        public bool bReqFindDrv = true;
        public int send_cmd = 0;
        public int read_time_out = 0;
        public int read_time_count = 0;
        public string portName;
        public string msg = "";
        public int bmsg = 0;
        public int maxMsgLen = 512;
        public int portNo = 0;
        public bool bFormfind = false;
        private ResourceManager MfRs;
        private Parts ipart;
        private bool bdebug;
        private MyHid iHid;
        private MyCmd iCmd;
        private int myProductID;
        private int myVendorID;

        // A driver frame relayed over the bus and the answer relayed back.
        private const int READ_TMS = 500;
        // One forward frame and the backward frame window after it.
        private const int DALI_TMS = 100;
        // Third byte of a triplet: 0 command, 1 query, 2 query with timing measurement.
        private const byte TYPE_QUERY = 1;
        private const byte TYPE_MEASURE = 2;
        private const byte DALI_BROADCAST = 0xFF;


        public PortDali(MyCmd iCmd, ResourceManager MfRs, Parts ipart, bool bdebug, bool bReqFindDrv)
        {
            InitializeComponent();

            this.iCmd = iCmd;
            this.MfRs = MfRs;
            this.ipart = ipart;
            this.bdebug = bdebug;
            this.bReqFindDrv = bReqFindDrv;
            myProductID = (int)enum_const.DALI_HID_PID;
            myVendorID = (int)enum_const.DALI_HID_VID;
            iHid = new MyHid(myProductID, myVendorID, MyStr.daliIn, MyStr.daliOut, bdebug);
        }

        /// <summary>
        /// Adapter messages take priority over local debug text. Each message is returned once and
        /// then cleared, and null means there is nothing to show.
        /// </summary>
        public string getMsg()
        {
            string msg1;
            if (iHid.bmsg > 0)
            {
                msg1 = iHid.msg;
                if (msg1.Contains(MyStr.daliIn))
                {
                    msg1 = MfRs.GetString(MyStr.daliIn);
                    msg1 = ipart.pname + " " + DateTime.Now.ToLocalTime() + " " + this.portName + " : " + msg1 + "\n";
                }
                else if (msg1.Contains(MyStr.daliOut))
                {
                    msg1 = MfRs.GetString(MyStr.daliOut);
                    msg1 = ipart.pname + " " + DateTime.Now.ToLocalTime() + " " + this.portName + " : " + msg1 + "\n";
                }
                else
                {
                    if (bdebug)
                        msg1 = ipart.pname + " " + DateTime.Now.ToLocalTime() + " " + this.portName + " : " + msg1 + "\n";
                    else
                        msg1 = null;
                }
                iHid.bmsg = 0;
                iHid.msg = "";
                return msg1;
            }
            else
            {
                if (bmsg > 0)
                {
                    msg1 = msg;
                    msg = "";
                    bmsg = 0;
                    return msg1;
                }
            }
            return null;
        }

        public bool StartScan(int n, string hidname)
        {
            if (null != this.iHid)
            {
                this.iHid.StartScan(hidname);
            }
            portName = MyStr.daliPortKey + n;
            portNo = n;
            devIsNotReady();

            timer1.Enabled = true;
            return this.bfinddev;
        }
        /// <summary>
        /// The driver flag follows the device state only when no driver search is requested.
        /// </summary>
        private void setdrv(bool bfinddev)
        {
            if (!bReqFindDrv)
                bfinddrv = bfinddev;
        }
        public void Open(string name)
        {
            portName = name;
            devIsNotReady();
            timer1.Enabled = true;
        }
        public void ClosePort()
        {
            timer1.Enabled = false;
            bfinddev = false;
            bfinddrv = false;
            bFormfind = false;
        }
        public void CloseObj()
        {
            ClosePort();
            if (iHid != null)
            {
                iHid.CloseHid();
                iHid.Close();
            }
        }
        /// <summary>
        /// Sends one driver frame; returns len when it all went out, otherwise 0.
        /// </summary>
        public int Write(byte[] buf, int offset, int len)
        {
            int tlen = 0;
            if (this.devIsNotReady())
                return tlen;
            tlen = iHid.write(buf, offset, len);
            if (tlen == len)
                return len;
            return 0;
        }
        /// <summary>
        /// Returns the next whole frame from the adapter (at most len bytes), 0 if none came in
        /// READ_TMS.
        /// </summary>
        public int Read(byte[] buf, int offset, int len)
        {
            if (this.devIsNotReady())
                return 0;
            return iHid.read(buf, offset, len, READ_TMS);
        }
        /// <summary>
        /// Takes an A5 frame (cmd2 = number of triplets, payload = address, command, type per
        /// triplet) and sends the triplets one by one. The answers of the queries go to bufrd in
        /// order, one byte each, and their count is returned. It stops at the first triplet the
        /// adapter does not acknowledge.
        /// </summary>
        public int cmd(byte[] buf, int offset, int len, byte[] bufrd)
        {
            int n = 0;
            int i, rlen;
            int gn = buf[offset + 2];
            byte[] triplet = new byte[3];
            byte[] rxbuf = new byte[maxMsgLen];
            if (this.devIsNotReady())
                return 0;
            // No more triplets than the frame holds: 7 framing bytes, 3 bytes each.
            if (gn > (len - 7) / 3)
                gn = (len - 7) / 3;
            for (i = 0; i < gn; i++)
            {
                Array.Copy(buf, offset + 4 + i * 3, triplet, 0, 3);
                rlen = daliTx(triplet, rxbuf);
                if (rlen < 0)
                {
                    setText(this.portName + " : DALI " + string.Format("{0:X2} {1:X2}", triplet[0], triplet[1]) + " no ack");
                    break;
                }
                if (triplet[2] != 0 && rlen > 0 && n < bufrd.Length)
                    bufrd[n++] = rxbuf[4];
            }
            return n;
        }
        /// <summary>
        /// A driver is on the bus when a broadcast QUERY CONTROL GEAR gets a backward frame.
        /// </summary>
        public bool hasDriver()
        {
            byte[] rxbuf = new byte[maxMsgLen];
            if (this.devIsNotReady())
                return false;
            byte[] triplet = { DALI_BROADCAST, (byte)dali_cmd_number.DALI_CMD_QUERY_CONTROL_GEAR, TYPE_QUERY };
            return daliTx(triplet, rxbuf) > 0;
        }
        /// <summary>
        /// Sends a broadcast QUERY CONTROL GEAR as a measuring query: the adapter times the
        /// driver's backward frame and returns two signed values, me and mi, which the caller
        /// stores in the upper bytes of the driver serial.
        /// </summary>
        public bool adjustDali(ref sbyte me, ref sbyte mi)
        {
            byte[] rxbuf = new byte[maxMsgLen];
            if (this.devIsNotReady())
                return false;
            byte[] triplet = { DALI_BROADCAST, (byte)dali_cmd_number.DALI_CMD_QUERY_CONTROL_GEAR, TYPE_MEASURE };
            if (daliTx(triplet, rxbuf) < 3)
                return false;
            me = (sbyte)rxbuf[5];
            mi = (sbyte)rxbuf[6];
            return true;
        }
        /// <summary>
        /// Sends one triplet as 3A A5 01 03 addr cmd type cs 0D 0A and returns the payload length
        /// of the adapter's 3A A6 01 answer in rxbuf, or -1 when no valid answer came.
        /// </summary>
        private int daliTx(byte[] triplet, byte[] rxbuf)
        {
            byte[] txbuf = new byte[16];
            byte txstart, txlen;
            int rlen;
            iCmd.set_cmd((byte)enum_cmd1.CMD_DALI_A5, 1, 3, triplet, txbuf, out txstart, out txlen, portNo);
            // The port byte set_cmd puts after the frame stays in the program.
            txlen--;
            if (iHid.write(txbuf, txstart, txlen) != txlen)
                return -1;
            rlen = iHid.read(rxbuf, 0, rxbuf.Length, DALI_TMS);
            if (!iCmd.checkFrame(rxbuf, 0, rlen))
                return -1;
            if (rxbuf[1] != (byte)enum_cmd1.CMD_DALI_ACK_A6 || rxbuf[2] != 1)
                return -1;
            return rxbuf[3];
        }
        private void setText(string str)
        {
            if (bdebug)
            {
                msg += ipart.pname + " " + DateTime.Now.ToLocalTime() + " " + str + "\n";
                bmsg++;
            }
        }
        /// <summary>
        /// This reopens the HID device whenever it is not known to be open. It returns true when
        /// the device is still unavailable.
        /// </summary>
        private bool devIsNotReady()
        {
            bool ret = false;
            if (null != this.iHid)
            {
                ret = iHid.bfindHid && bfinddev;
                if (!ret)
                {
                    ret = iHid.OpenTheHid();
                }
            }
            bfinddev = ret;
            setdrv(bfinddev);
            return !ret;
        }
        /// <summary>
        /// Each tick checks the adapter. With a driver search requested, a found adapter is probed
        /// with A2 01 until the driver answers.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (devIsNotReady())
                bfinddrv = false;
            else if (bReqFindDrv && !bfinddrv)
                bfinddrv = Check_Dali();
        }
        private bool Check_Dali()
        {
            bool bret = false;
            try
            {
                byte[] rxbuf = new byte[maxMsgLen];
                int len;
                bret = Check_Dali_ack(rxbuf, out len);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Write(ex.Message + "\n");
            }
            return bret;
        }

        /// <summary>
        /// Sends A2 01 to the driver; the answer must be a valid 3A A3 01 frame that MyCmd.command
        /// takes as the reply to A2 01.
        /// </summary>
        private bool Check_Dali_ack(byte[] rxbuf, out int len)
        {
            bool bret = false;
            byte[] txbuf = new byte[32];
            byte txstart, txlen;
            int rlen;
            iCmd.set_cmd(0xA2, 1, 0, null, txbuf,
                    out txstart, out txlen, portNo);
            if (Write(txbuf, txstart, txlen - 1) == 0)
            {
                len = 0;
                return bret;
            }
            len = Read(rxbuf, 0, maxMsgLen);
            if (iCmd.checkFrame(rxbuf, 0, len))
            {
                if (rxbuf[1] == 0xA3 && rxbuf[2] == 0x1)
                {
                    rlen = iCmd.command(rxbuf, 0, portNo);
                    bret = iCmd.cmpCmd(rlen, 0xA2, 0x01);
                }
            }
            return bret;
        }

        /// <summary>
        /// This is called once per tick. After read_time_out calls it reports the pending command
        /// as failed, clears it and returns true. A timeout of 0 never fires.
        /// </summary>
        public bool checkCmdTimeout()
        {
            bool ret = false;
            if (send_cmd == 0)
            {
                read_time_out = 0;
                read_time_count = 0;
                return ret;
            }

            if (read_time_out > read_time_count)
            {
                read_time_count++;
                if (read_time_out == read_time_count)
                {
                    iCmd.showCmdResult(send_cmd, false, portNo);
                    send_cmd = 0;
                    read_time_count = 0;
                    ret = true;
                }
            }
            return ret;
        }
        public void initCmdTimeout(int cmd, int retry)
        {
            send_cmd = cmd;
            read_time_count = 0;
            read_time_out = retry;
        }
    }
}
