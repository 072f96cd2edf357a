/*
 * Sends and receives framed messages over a HID device held in iHid and runs an RDM discovery of
 * attached devices, all paced by the form's timer1. Each RDM Write wraps a payload in an RDM
 * header through MyRdm.msg2rdm and then in a widget frame through MyRdm.msg2widget, and the RDM
 * Read unwraps the same layers; the I/O paths first call devIsNotReady, which may reopen the HID
 * and refreshes the ready flags. Discovery is a binary search over the 48-bit uid space:
 * startDiscover arms the timer, and timer1_Tick calls tick_discovery, which reads a reply, hands
 * it to ParseDiscovery and steps the range in rdm_set_new_range or rdm_search_upper_half. Found
 * devices accumulate in ldrv, which getLdrv exposes, and text for display queues up in msg and
 * iHid.msg until getMsg takes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Management;

namespace Config
{
    public partial class PortDmx : Form
    {
        /// <summary>
        /// Set by devIsNotReady to whether the HID is open and found; StartScan returns it.
        /// </summary>
        public bool bfinddev = false;
        /// <summary>
        /// Polled by timer1_Tick: while true, each tick only rechecks the device; setdrv copies
        /// bfinddev into it only when no discovery is requested, and startDiscover and ClosePort
        /// clear it.
        /// </summary>
        public bool bfinddrv = false;
        /// <summary>
        /// While true and bfinddrv is false, ticks drive discovery; startDiscover sets it and the
        /// end of a search in rdm_set_new_range clears it.
        /// </summary>
        public bool bReqFindDrv = true;
        /// <summary>
        /// send_cmd, read_time_out and read_time_count form the counter used by initCmdTimeout and
        /// checkCmdTimeout; a send_cmd of 0 means nothing is pending.
        /// </summary>
        public int send_cmd = 0;
        public int read_time_out = 0;
        public int read_time_count = 0;
        public string portName;
        /// <summary>
        /// Debug text queued by setText and counted in bmsg; getMsg returns and clears it only when
        /// iHid has no message of its own.
        /// </summary>
        public string msg = "";
        public int bmsg = 0;
        /// <summary>
        /// Buffer size for replies and the length limit passed to Read during discovery and
        /// device-info queries.
        /// </summary>
        public int maxMsgLen = 512;
        public int portNo = 0;
        /// <summary>
        /// Copies of iHid.txLen and iHid.rxLen, refreshed whenever devIsNotReady finds the device
        /// ready; getWidgetBufLen hands them out.
        /// </summary>
        public int txLen = 0;
        public int rxLen = 0;
        public byte cc = 0x30;
        /// <summary>
        /// pid and duid start from fixed values; the Write and Read overloads without header
        /// arguments use these fields as the header.
        /// </summary>
        public ushort pid = 0xE0;
        public ulong duid = MyRdm.suid;
        public ulong suid = MyRdm.suid;
        public ulong buid = MyRdm.buid;
        /// <summary>
        /// Reset by the short Write and Read overloads; the Read passes it by ref, so after a read
        /// it may hold a value set by the callee.
        /// </summary>
        public LABEL_MSG label = LABEL_MSG.LABEL_SEND_RDM_PACKET_REQ;
        public bool bFormfind = false;
        public bool bexit = false;
        private ResourceManager MfRs;
        private Parts ipart;
        private bool bdebug;
        private MyHid iHid;
        private MyCmd iCmd;
        private int myProductID;
        private int myVendorID;

        /// <summary>
        /// Device count cached from ldrv.Count; startDiscover starts a full search at once only
        /// while it is 0.
        /// </summary>
        private int rdm_device_cnt = 0;
        /// <summary>
        /// True from startDiscover until rdm_set_new_range finishes the search; tick_discovery does
        /// nothing while false, and isStopDiscover reports its negation.
        /// </summary>
        private bool rdm_discovery_busy = false;
        /// <summary>
        /// Set by rdm_start_search; only while true does a parsed mute reply step the search to the
        /// next range.
        /// </summary>
        private bool rdm_find_new_devices = false;
        private bool line_activity = false;
        private bool single_device_found = false;
        /// <summary>
        /// Repeats already made on the current range; rdm_set_new_range allows one repeat before
        /// moving on.
        /// </summary>
        private int discovery_retry_cnt = 0;
        /// <summary>
        /// Current search range, both ends inclusive; once rdm_set_new_range moves on from a range
        /// whose lower_bound is 0, discovery ends.
        /// </summary>
        private ulong lower_bound, upper_bound;
        /// <summary>
        /// Devices found so far, each with DRV_STATE flags; getLdrv returns this same list object.
        /// </summary>
        private List<MyRdmDrv> ldrv = new List<MyRdmDrv>();
        /// <summary>
        /// Selects what tick_discovery does on the next tick.
        /// </summary>
        private app_timer_mode timer1mode;
        private bool retry_same = false;
        /// <summary>
        /// Milliseconds given by startDiscover, used as the read timeout for discovery replies and
        /// as the timer interval after a mute.
        /// </summary>
        private int dis_tms = 0;


        public PortDmx(MyCmd iCmd, ResourceManager MfRs, Parts ipart, bool bdebug, bool bReqFindDrv)
        {
            // The HID wrapper gets fixed product and vendor ids here; StartScan or Open later
            // check readiness through devIsNotReady, which tries to open the HID when needed.
            InitializeComponent();

            this.iCmd = iCmd;
            this.MfRs = MfRs;
            this.ipart = ipart;
            this.bdebug = bdebug;
            this.bReqFindDrv = bReqFindDrv;
            myProductID = 0x803;
            myVendorID = 0x4cc;
            iHid = new MyHid(myProductID, myVendorID, MyStr.dmxIn, MyStr.dmxOut, bdebug);
        }

        /// <summary>
        /// Returns one pending message or null, giving iHid's message priority over the local debug
        /// queue. A HID message containing the MyStr.dmxIn or MyStr.dmxOut key is replaced by its
        /// resource text and prefixed with part name, time and port; any other HID message passes
        /// only in debug mode. The HID message is cleared even when null is returned, so the local
        /// queue is read on a later call.
        /// </summary>
        public string getMsg()
        {
            string msg1;
            if (iHid.bmsg > 0)
            {
                msg1 = iHid.msg;
                if (msg1.Contains(MyStr.dmxIn))
                {
                    msg1 = MfRs.GetString(MyStr.dmxIn);
                    msg1 = ipart.pname + " " + DateTime.Now.ToLocalTime() + " " + this.portName + " : " + msg1 + "\n";
                }
                else if (msg1.Contains(MyStr.dmxOut))
                {
                    msg1 = MfRs.GetString(MyStr.dmxOut);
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

        public bool StartScan(int n,string hidname)
        {
            // Calls iHid.StartScan with hidname, names the port from MyStr.dmxPortKey followed by
            // n, checks readiness once and starts polling with timer1; the result is readiness at
            // that moment.
            if (null != this.iHid)
            {
                this.iHid.StartScan(hidname);
            }
            portName = MyStr.dmxPortKey + n;
            portNo = n;
            devIsNotReady();

            timer1.Enabled = true;
            return this.bfinddev;
        }
        /// <summary>
        /// Mirrors device readiness into bfinddrv only when no discovery is requested, so a running
        /// discovery keeps ticks routed to tick_discovery.
        /// </summary>
        private void setdrv(bool bfinddev)
        {
            if (!bReqFindDrv)
                bfinddrv = bfinddev;
        }
        /// <summary>
        /// Unlike StartScan, keeps the given name as is and does not call iHid.StartScan.
        /// </summary>
        public void Open(string name)
        {
            portName = name;
            devIsNotReady();
            timer1.Enabled = true;
        }
        /// <summary>
        /// Stopping the timer halts both readiness polling and discovery ticks; the HID itself is
        /// not closed here but in CloseObj.
        /// </summary>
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
        /// Sends buf as an RDM request with the header values held in the fields and label reset to
        /// LABEL_SEND_RDM_PACKET_REQ.
        /// </summary>
        public int Write(byte[] buf, int offset, int len)
        {
            int tlen = 0;
            label = LABEL_MSG.LABEL_SEND_RDM_PACKET_REQ;
            tlen = Write(cc, pid, duid, label, buf, offset, len);
            return tlen;
        }
        /// <summary>
        /// Wraps the payload in a widget frame only, with no RDM header; returns the frame length
        /// when iHid wrote all of it, and 0 when not ready or on a short write.
        /// </summary>
        public int Write(LABEL_MSG label, byte[] buf, int offset, int len)
        {
            int tlen = 0;
            int wlen = MyRdm.getWidgetLen(len);
            byte[] rdm_buf = new byte[wlen];

            if (this.devIsNotReady())
                return tlen;
            if(!hasDriver())
                return tlen;
            wlen = MyRdm.msg2widget(label, rdm_buf, buf, offset, len);
            tlen = iHid.write(rdm_buf, 0, wlen);
            if (tlen == wlen)
                return wlen;
            return 0;
        }
        public int Write(byte cc, ushort pid, ulong duid,
                LABEL_MSG label, byte[] buf, int offset, int len)
        {
            int tlen = 0;
            // Buffers are sized from the payload length: rdm_buf for the RDM message, wd_buf for
            // that message inside the widget frame.
            int rlen = MyRdm.getRdmLen(len);
            int wlen = MyRdm.getWidgetLen(len);
            byte[] rdm_buf = new byte[rlen];
            byte[] wd_buf = new byte[wlen];
            if (this.devIsNotReady())
                return tlen;
            if(!hasDriver())
                return tlen;
            // The RDM message is built first and becomes the payload of the widget frame; the
            // returned lengths replace the sizing estimates.
            rlen = MyRdm.msg2rdm(cc, pid, duid, rdm_buf, buf, offset, len);
            wlen = MyRdm.msg2widget(label, wd_buf, rdm_buf, 0, rlen);
            tlen = iHid.write(wd_buf, 0, wlen);
            // The frame length (payload length plus 33) is returned when the whole frame was
            // written; otherwise 0 is returned.
            if (tlen == wlen)
                return wlen;
            return 0;
        }
        public int Read(byte[] buf, int offset, int len, int tms)
        {
            // Reads with the header fields as the expected reply header, and label reset to
            // LABEL_REC_DMX_PACKET before it is passed by ref.
            int tlen = 0;
            label = LABEL_MSG.LABEL_REC_DMX_PACKET;
            tlen = Read(cc, pid, duid, ref label, buf, offset, len, tms);
            return tlen;
        }
        public int Read(ref LABEL_MSG label, byte[] buf, int offset, int len, int tms)
        {
            // Reads one widget frame and copies its data without RDM checks. The 2-byte value at
            // offset 2 is the data length, and buf2val's return gives the offset where data
            // starts. The copy is capped by len and by what the frame buffer holds; a length of
            // 300 with len 256 copies 256 bytes.
            int tlen = 0;
            int i;
            uint u;
            int wlen = MyRdm.getWidgetLen(len);
            byte[] wd_buf = new byte[wlen];
            if (this.devIsNotReady())
                return 0;
            if(!hasDriver())
                return 0;
            tlen = iHid.read(wd_buf, 0, wlen, tms);
            if (!MyRdm.checkWidget(ref label, wd_buf, 0, tlen))
                return 0;
            i = MyUtil.buf2val(wd_buf, 2, 2, out u);
            tlen = (u < len) ? (int)u : len;
            // A data offset past the buffer makes the frame unusable; otherwise the count is cut
            // to what remains after that offset.
            if (i > wd_buf.Length)
                return 0;
            if (tlen > wd_buf.Length - i)
                tlen = wd_buf.Length - i;
            MyUtil.buf2buf(buf,offset,wd_buf,i,tlen);
            return tlen;
        }
        public bool getWidgetBufLen(ref int txlen, ref int rxlen)
        {
            // Hands out buffer sizes cached by devIsNotReady; returns false, with the refs
            // untouched, when the device is not ready.
            bool ret = false;
            if (this.devIsNotReady())
                return ret;
            if(!hasDriver())
                return ret;
            txlen = txLen;
            rxlen = rxLen;
            return true;
        }
        public int Read(byte cc, ushort pid, ulong duid,
                ref LABEL_MSG label, byte[] buf, int offset, int len, int tms)
        {
            // Reads a widget frame, checks the RDM message inside it against the expected header
            // and copies the message data to buf. Returns 0 when any check fails; on success it
            // returns the byte count from iHid.read, and callers here test it only against zero.
            int tlen = 0;
            int rlen, plen;
            uint u;
            int wlen = MyRdm.getWidgetLen(len);
            int dlen = MyRdm.getRdmLen(len);
            byte[] wd_buf = new byte[wlen];
            byte[] rdm_buf = new byte[dlen];
            if (this.devIsNotReady())
                return tlen;
            if(!hasDriver())
                return tlen;
            tlen = iHid.read(wd_buf, offset, wlen, tms);
            if (!MyRdm.checkWidget(ref label, wd_buf, 0, tlen))
                return 0;
            rlen = MyUtil.buf2val(wd_buf, 2, 2, out u);
            // The data length u must fit both after its offset in wd_buf and in rdm_buf, otherwise
            // the frame is dropped.
            if (rlen > wd_buf.Length || u > wd_buf.Length - rlen || u > rdm_buf.Length)
                return 0;
            dlen = (int)u;
            MyUtil.buf2buf(rdm_buf, 0, wd_buf, rlen, dlen);
            // A text frame is logged through setText, in debug mode only, and yields no data.
            if (label == LABEL_MSG.LABEL_ASCII_REQ)
            {
                setText(System.Text.Encoding.ASCII.GetString(rdm_buf, 0, dlen));
                return 0;
            }
            if(!MyRdm.checkRdm(cc, pid, duid, rdm_buf, 0, dlen))
                return 0;
            // Byte 23 of the RDM message holds the data length and the data starts at 24, so a
            // message of 23 bytes or fewer has no length byte and is rejected.
            plen = 23;
            if (dlen <= plen)
                return 0;
            u = rdm_buf[plen++];
            // The stated data length must fit both the rest of the message and buf from offset.
            if (u > dlen - plen || u > buf.Length - offset)
                return 0;
            MyUtil.buf2buf(buf, offset, rdm_buf, plen, (int)u);
            return tlen;
        }
        private void setText(string str)
        {
            // Appends a timestamped line to the local queue read by getMsg; outside debug mode the
            // text is dropped.
            if (bdebug)
            {
                msg += ipart.pname + " " + DateTime.Now.ToLocalTime() + " " + str + "\n";
                bmsg++;
            }
        }
        private bool devIsNotReady()
        {
            // Returns true when the device cannot be used. A device already found is reused;
            // otherwise iHid.OpenTheHid is tried again, so the I/O methods retry opening on each
            // call. Updates bfinddev, bfinddrv through setdrv, and the cached buffer sizes as side
            // effects.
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
            if (bfinddev)
            {
                txLen = iHid.txLen;
                rxLen = iHid.rxLen;
            }
            return !ret;
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // With bfinddrv set, ticks only keep the readiness check alive; otherwise, when
            // discovery is requested, they advance the discovery state machine.
            if (bfinddrv)
            {
                devIsNotReady();
            }
            else if (bReqFindDrv)
            {
                tick_discovery();
            }
        }
        private bool Check_Dmx()
        {
            // Runs the Check_Dmx_ack exchange and turns any exception into a debug line and a
            // false result.
            bool bret = false;
            try
            {
                byte[] rxbuf = new byte[256];
                int len;
                bret = Check_Dmx_ack(rxbuf, out len);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Write(ex.Message + "\n");
            }
            return bret;
        }

        private bool Check_Dmx_ack(byte[] rxbuf, out int len)
        {
            // Builds a command through iCmd.set_cmd for portNo, sends it and waits up to 100 ms
            // for a reply. Success needs more than 7 bytes, the expected first three bytes, and
            // iCmd.cmpCmd accepting the result of iCmd.command. len gets the byte count read, or 0
            // when nothing was sent.
            bool bret = false;
            int rlen;
            byte[] txcnf = new byte[8];
            byte[] txbuf = new byte[32];
            byte txstart, txlen;
            byte cmd;
            int ret;
            if (devIsNotReady())
            {
                len = 0;
                return bret;
            }
            if(!hasDriver())
            {
                len = 0;
                return bret;
            }
            iCmd.set_cmd(0xA2, 1, 0, txcnf, txbuf,
                    out txstart, out txlen, portNo);
            ret = Write(txbuf, txstart, txlen);
            if (ret == 0)
            {
                len = 0;
                return bret;
            }

            len = Read(rxbuf, 0, maxMsgLen, 100);
            if (len > 7)
            {
                if (rxbuf[0] == 0x3A && rxbuf[1] == 0xA3)
                {
                    if (rxbuf[2] == 0x1)
                    {
                        rlen = iCmd.command(rxbuf, 0, portNo);
                        cmd = 0xA2;
                        bret = iCmd.cmpCmd(rlen, cmd, 0x01);
                    }
                }
            }
            return bret;
        }

        public bool checkCmdTimeout()
        {
            // Counts one call toward the limit set by initCmdTimeout and returns true only on the
            // call that reaches it, after reporting the command as failed. With retry 3, the third
            // call after init returns true and clears send_cmd; with retry 0 it never times out
            // and send_cmd stays set. With no command pending it only clears the counters.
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
            // A later call replaces any pending command and restarts the count.
            send_cmd = cmd;
            read_time_count = 0;
            read_time_out = retry;
        }
        public bool hasDriver()
        {
            // Always true, so the hasDriver checks in the I/O methods never stop a call.
            bool ret = true;

            return ret;
        }

        //////rdm protocol///////////////

        private void rdm_set_new_range(bool retry_same)
        {
            // Chooses the next range after the current one is done. With retry_same and no repeat
            // yet, the same range is searched once more. Otherwise the search steps to the next
            // unsearched range below: after [2^47+2^46, 2^48-1] comes [2^47, 2^47+2^46-1], and
            // after that, since bit 2^46 of 2^47 is clear, [0, 2^47-1]. When lower_bound is
            // already 0, every range has been covered and discovery ends.
            int i;
            ulong newuid;
            if (retry_same && discovery_retry_cnt < 1)
            {
                this.discovery_retry_cnt++;
            }
            else
            {
                discovery_retry_cnt = 0;
                if (this.lower_bound == 0)
                {
                    // Ending the search stops the timer and the busy flag, and clearing
                    // bReqFindDrv sends later ticks back to readiness polling.
                    this.timer1.Enabled = false;
                    rdm_discovery_busy = false;
                    rdm_device_cnt = ldrv.Count;
                    bReqFindDrv = false;
                    // Walking backwards lets RemoveAt drop devices not seen in this search without
                    // skipping entries. New devices are asked for device info and software label,
                    // known ones for device info only, with 15 ms gaps between commands.
                    for (i = rdm_device_cnt - 1; i >= 0; --i)
                    {
                        if (!ldrv[i].hasSta(DRV_STATE.DRV_IN_LINE))
                        {
                            ldrv.RemoveAt(i);
                            rdm_device_cnt--;
                        }
                        else if (ldrv[i].hasSta(DRV_STATE.DRV_IS_NEW))
                        {
                            newuid = ldrv[i].uid;

                            rdm_send_device_info_cmd(newuid, ldrv[i]);
                            System.Threading.Thread.Sleep(15);
                            rdm_send_software_label_cmd(newuid);
                            System.Threading.Thread.Sleep(15);
                        }
                        else if (ldrv[i].hasSta(DRV_STATE.DRV_IS_OLD))
                        {
                            newuid = ldrv[i].uid;

                            rdm_send_device_info_cmd(newuid, ldrv[i]);
                            System.Threading.Thread.Sleep(15);
                        }
                    }
                    return;
                }
                ulong numsPerMessage;
                // Example: the range [2^47, 2^48-1] has width 2^47; the new upper is 2^47-1 and,
                // as lower_bound has bit 2^47 set, the new lower is 0.
                numsPerMessage = upper_bound - lower_bound + 1;
                upper_bound = lower_bound - 1;
                if ((lower_bound & numsPerMessage) == numsPerMessage)
                {
                    lower_bound = lower_bound - numsPerMessage;
                }
                else
                {
                    lower_bound = lower_bound - (2u * numsPerMessage);
                }
            }
            rdm_search_range(lower_bound, upper_bound);
        }
        private void rdm_search_upper_half()
        {
            // Keeps the upper half of the current range: [0, 2^48-1] becomes [2^47, 2^48-1], since
            // integer halving gives 2^47-1 and one is added.
            ulong range = (upper_bound - lower_bound) / 2;
            lower_bound = lower_bound + range + 1;
            rdm_search_range(lower_bound, upper_bound);
        }
        private bool rdm_start_search()
        {
            // Starts over with the full 48-bit range and with mute replies set to advance the
            // search.
            discovery_retry_cnt = 0;
            lower_bound = 0;
            upper_bound = 0xffffffffffff;
            rdm_find_new_devices = true;
            return rdm_search_range((ulong)lower_bound, (ulong)upper_bound);
        }
        private bool rdm_search_range(ulong min, ulong max)
        {
            // Sends the branch command and, only when it went out, rearms timer1 in continue mode
            // to read the reply 20 ms later; after a failed send the timer is left alone.
            bool bret = false;
            line_activity = false;
            single_device_found = false;
            bret = rdm_send_discovery_cmd((UInt64)min, (UInt64)max);
            if (!bret)
                return bret;
            timer1.Enabled = false;
            this.timer1mode = app_timer_mode.TIMER_DISCOVERY_CONTINU;
            timer1.Interval = 20;
            timer1.Enabled = true;
            return bret;
        }
        private bool rdm_send_discovery_cmd(ulong lower_bound, ulong upper_bound)
        {
            int ret = 0;
            int nlen = 0;
            byte[] dtxbuf = new byte[32];
            LABEL_MSG msgLabel = LABEL_MSG.LABEL_SEND_RDM_DISCOVERY_REQ;
            byte rdmcc = MyRdm.RC_DISCOVERY_COMMAND;
            ushort rdmpid = MyRdm.E120_DISC_UNIQUE_BRANCH;
            ulong rdmDuid = MyRdm.buid;

            // The payload is the two bounds, 6 bytes each, so a full write returns 12 plus 33, 45,
            // the only value counted as success.
            nlen = MyUtil.val2buf(dtxbuf, nlen, 6, lower_bound);
            nlen = MyUtil.val2buf(dtxbuf, nlen, 6, upper_bound);

            ret = Write(rdmcc, rdmpid, rdmDuid, msgLabel,
                    dtxbuf, 0, nlen);
            // A successful Write returns the payload length plus 33; only that is reported as
            // success.
            if (ret == (nlen + 33))
            {
                return true;
            }
            return false;
        }
        public bool rdm_send_disc_mute_cmd(ulong uid)
        {
            // Mutes one uid with an empty payload, so success means a return of 33; no reply is
            // read here.
            int ret = 0;
            int nlen = 0;
            byte[] dtxbuf = new byte[8];
            LABEL_MSG msgLabel = LABEL_MSG.LABEL_SEND_RDM_DISCOVERY_REQ;
            byte rdmcc = MyRdm.RC_DISCOVERY_COMMAND;
            ushort rdmpid = MyRdm.E120_DISC_MUTE;
            ulong rdmDuid = uid;

            ret = Write(rdmcc, rdmpid, rdmDuid, msgLabel,
                    dtxbuf, 0, 0);
            if (ret == (nlen + 33))
            {
                return true;
            }
            return false;
        }
        public bool rdm_send_disc_un_mute_cmd(ulong duid)
        {
            // Same empty-payload form as the mute command; startDiscover sends it to MyRdm.buid
            // before searching.
            bool bret = false;
            int ret = 0;
            int nlen = 0;
            byte[] dtxbuf = new byte[8];
            LABEL_MSG msgLabel = LABEL_MSG.LABEL_SEND_RDM_DISCOVERY_REQ;
            byte rdmcc = MyRdm.RC_DISCOVERY_COMMAND;
            ushort rdmpid = MyRdm.E120_DISC_UN_MUTE;
            ret = Write(rdmcc, rdmpid, duid, msgLabel, dtxbuf, 0, 0);
            bret = (ret == (nlen + 33)) ? true : false;

            return bret;
        }
        public bool rdm_send_software_label_cmd(ulong uid)
        {
            // Requests the software version label with an empty payload, so success means a return
            // of 33; no reply is read here.
            bool bret = false;
            int ret, nlen;
            ret = nlen = 0;
            byte[] dtxbuf = new byte[8];
            LABEL_MSG msgLabel = LABEL_MSG.LABEL_SEND_RDM_DISCOVERY_REQ;
            byte rdmcc = MyRdm.RC_GET_COMMAND;
            ushort rdmpid = MyRdm.E120_SOFTWARE_VERSION_LABEL;

            ret = Write(rdmcc, rdmpid, uid, msgLabel, dtxbuf, 0, 0);
            bret = (ret == (nlen + 33)) ? true : false;

            return bret;
        }
        public bool rdm_send_device_info_cmd(ulong uid, MyRdmDrv idrv)
        {
            // Requests device info and waits up to 40 ms for the reply. When idrv is null the
            // device is looked up in ldrv by uid. The reply data is read in order as 2, 2, 4, 2,
            // 2, 2, 2 and 1 byte values into the device fields, each buf2val return giving the
            // next offset.
            int ret = 0;
            int nlen = 0;
            byte[] dtxbuf = new byte[8];
            byte[] rbuf = new byte[maxMsgLen];
            LABEL_MSG msgLabel = LABEL_MSG.LABEL_SEND_RDM_DISCOVERY_REQ;
            byte rdmcc = MyRdm.RC_GET_COMMAND;
            ushort rdmpid = MyRdm.E120_DEVICE_INFO;
            ret = Write(rdmcc, rdmpid, uid, msgLabel, dtxbuf, 0, 0);
            if (ret != (nlen + 33))
            {
                return false;
            }
            ret = Read(rdmcc, rdmpid, uid, ref msgLabel, rbuf, 0, maxMsgLen, 40);
            if (ret == 0 )
            {
                return false;
            }
            if (idrv == null)
                idrv = findRdmDrv(uid);
            if (idrv == null)
                return false;
            nlen = 0;
            nlen = MyUtil.buf2val(rbuf, nlen, 2, out idrv.protocolVersion);
            nlen = MyUtil.buf2val(rbuf, nlen, 2, out idrv.modelType);
            nlen = MyUtil.buf2val(rbuf, nlen, 4, out idrv.nfwVer);
            nlen = MyUtil.buf2val(rbuf, nlen, 2, out idrv.footprint);
            nlen = MyUtil.buf2val(rbuf, nlen, 2, out idrv.personality);
            nlen = MyUtil.buf2val(rbuf, nlen, 2, out idrv.address);
            nlen = MyUtil.buf2val(rbuf, nlen, 2, out idrv.subDeviceCount);
            nlen = MyUtil.buf2val(rbuf, nlen, 1, out idrv.sensorCount);
            return true;
        }
        public List<MyRdmDrv> getLdrv()
        {
            // Returns the live list that discovery adds to and removes from, not a copy.
            return ldrv;
        }
        private MyRdmDrv findRdmDrv(ulong duid)
        {
            // Linear search by uid; null when absent.
            for (int i = 0; i < ldrv.Count; i++)
            {
                if (duid == ldrv[i].uid)
                {
                    return ldrv[i];
                }
            }
            return null;
        }
        public bool isStopDiscover()
        {
            return !rdm_discovery_busy;
        }
        public bool startDiscover(int dis_tms)
        {
            // Starts a discovery run and returns whether its first step went out. It writes a
            // one-byte packet holding MyRdm.DMX_START_CODE, where only a return of 8 counts, waits
            // 30 ms and un-mutes MyRdm.buid. With no known devices the search starts at once;
            // otherwise each known device loses its in-line flag and is muted, and the search
            // starts on the tick 200 ms later.
            byte[] dtxbuf = new byte[32];
            int len;
            bool bret = false;
            if (devIsNotReady())
            {
                return false;
            }
            if(!hasDriver())
            {
                return false;
            }

            this.dis_tms = dis_tms;
            rdm_find_new_devices = false;
            rdm_discovery_busy = true;
            dtxbuf[0] = MyRdm.DMX_START_CODE;
            len = Write(LABEL_MSG.LABEL_REC_DMX_PACKET_ON_CHANGE, dtxbuf, 0, 1);
            if (len != 8)
                return false;
            System.Threading.Thread.Sleep(30);
            if (!rdm_send_disc_un_mute_cmd(MyRdm.buid))
                return false;

            if (rdm_device_cnt == 0 )
            {
                bret = rdm_start_search();
            }
            else
            {
                // A known uid gets its in-line flag back only when ParseDiscovery handles a mute
                // reply carrying it; devices still without it when the search ends are dropped.
                rdm_device_cnt = ldrv.Count;
                for (int i = 0; i < rdm_device_cnt; i++)
                {
                    ldrv[i].clrSta((uint)DRV_STATE.DRV_IN_LINE);
                    ulong uid = ldrv[i].uid;
                    bret = rdm_send_disc_mute_cmd(uid);
                    if (!bret)
                        return bret;
                    System.Threading.Thread.Sleep(15);
                }
                timer1.Enabled = false;
                timer1mode = app_timer_mode.TIMER_DISCOVERY_START;
                timer1.Interval = 200;
                timer1.Enabled = true;
            }
            // Routes later ticks to tick_discovery instead of readiness polling.
            bReqFindDrv = true;
            bfinddrv = false;
            return bret;
        }
        private void ParseDiscovery(byte[] msg, int msg_len)
        {
            // Handles one discovery read. A message of at least 28 bytes starting 0xCC, 1 with
            // byte 20 equal to 0x11 is checked as a mute reply: the uid at bytes 9 to 14 is
            // flagged in-line, or added as new, and the search moves on. A 24-byte message is
            // scanned for a 0xAA marker followed by an encoded uid and checksum. Anything else
            // changes nothing, and tick_discovery then moves to the next range.
            uint u;
            bool bfind = false;
            ulong uid;
            bool bfindUid = false;
            int rdm_index;
            if ((msg[0] == 0xCC) && (msg[1] == 1)
                && (0x11 == msg[20]) && (msg_len >= 28))
            {
                MyUtil.buf2val(msg, 21, 2, out u);
                if (u != MyRdm.E120_DISC_MUTE)
                {
                    return;
                }
                if (msg[16] != 0x00 || msg[23] != 0x02)
                {
                    return;
                }

                uid = 0;
                MyUtil.buf2val(msg, 9, 6, out uid);
                bfindUid = false;
                rdm_device_cnt = ldrv.Count;
                for (rdm_index = 0; rdm_index < rdm_device_cnt; ++rdm_index)
                {
                    if (uid == ldrv[rdm_index].uid)
                    {
                        ldrv[rdm_index].setSta(
                            (uint)(DRV_STATE.DRV_IN_LINE | DRV_STATE.DRV_NO_EEPROM));
                        bfindUid = true;
                        break;
                    }
                }
                if (!bfindUid)
                {
                    MyRdmDrv idrv = new MyRdmDrv(uid,
                            (uint)(DRV_STATE.DRV_IN_LINE | DRV_STATE.DRV_IS_NEW));
                    ldrv.Add(idrv);
                }
                // A range that is still wide is searched once more, as other devices may remain in
                // it now that this one is muted; a single-uid range moves on at once.
                if (rdm_find_new_devices)
                {
                    if (lower_bound != upper_bound)
                    {
                        rdm_set_new_range(true);
                    }
                    else
                    {
                        rdm_set_new_range(false);
                    }
                }
            }
            else if (msg_len == 24)
            {
                for (int i = 0; i < msg_len; i++)
                {
                    if (0xAA != msg[i])
                        continue;
                    // At least 17 bytes from the marker on are needed to reach the last checksum
                    // byte at marker+16; a shorter tail is dropped instead of read past the end.
                    if ((msg_len - i) < 17)
                        break;

                    // Each value byte is rebuilt by ANDing two received bytes; the 12 bytes after
                    // the marker give the 6 uid bytes and the next 4 the checksum, which must
                    // equal getCRC16 over those 12 bytes.
                    byte low_h = (byte)(msg[13 + i] & msg[14 + i]);
                    byte low_l = (byte)(msg[15 + i] & msg[16 + i]);
                    ushort low_crc = (ushort)((low_h << 8) | low_l);
                    ushort msg_crc = MyUtil.getCRC16(msg, i + 1, 12);

                    if (msg_crc != low_crc)
                        continue;
                    byte uid_h0 = (byte)(msg[1 + i] & msg[2 + i]);
                    byte uid_h1 = (byte)(msg[3 + i] & msg[4 + i]);
                    byte uid_h2 = (byte)(msg[5 + i] & msg[6 + i]);
                    byte uid_l0 = (byte)(msg[7 + i] & msg[8 + i]);
                    byte uid_l1 = (byte)(msg[9 + i] & msg[10 + i]);
                    byte uid_l2 = (byte)(msg[11 + i] & msg[12 + i]);
                    bfind = true;

                    uid = 0;
                    uid |= uid_h0; uid <<= 8;
                    uid |= uid_h1; uid <<= 8;
                    uid |= uid_h2; uid <<= 8;
                    uid |= uid_l0; uid <<= 8;
                    uid |= uid_l1; uid <<= 8;
                    uid |= uid_l2; uid <<= 0;

                    // A valid uid is muted and the timer rearmed with dis_tms, so the next tick
                    // reads the mute reply handled by the first branch.
                    rdm_send_disc_mute_cmd(uid);
                    timer1.Enabled = false;
                    timer1mode = app_timer_mode.TIMER_DISCOVERY_CONTINU;
                    timer1.Interval = this.dis_tms;
                    timer1.Enabled = true;
                    break;
                }
                // A reply without a valid uid is handled by narrowing to the upper half; the lower
                // half is reached later through rdm_set_new_range.
                if (!bfind)
                {
                    rdm_search_upper_half();
                }
            }
        }
        private void tick_discovery()
        {
            // Runs on each tick while discovery is busy: start mode begins a full search, continue
            // mode reads and parses one reply. The timer is stopped first and is rearmed only by
            // the step that follows.
            if (!rdm_discovery_busy)
                return;
            switch (timer1mode)
            {
                case app_timer_mode.TIMER_DISCOVERY_START:
                    this.timer1.Enabled = false;
                    rdm_start_search();
                    break;
                case app_timer_mode.TIMER_DISCOVERY_CONTINU:
                    this.timer1.Enabled = false;
                    rdm_read_disAck();
                    // A reply that started the next search or ended discovery has stepped already.
                    if (rdm_discovery_busy && !this.timer1.Enabled)
                        rdm_set_new_range(retry_same);
                    break;
            }
        }
        private void rdm_read_disAck()
        {
            // Reads one frame with the dis_tms timeout; an empty or rejected read leaves the step
            // to tick_discovery, which then moves to the next range.
            int rlen;
            LABEL_MSG msgLabel = LABEL_MSG.LABEL_REC_DMX_PACKET;
            byte[] rbuf = new byte[maxMsgLen];
            rlen = Read(ref msgLabel, rbuf, 0, maxMsgLen, dis_tms);
            if (rlen == 0)
            {
                return;
            }
            ParseDiscovery(rbuf, rlen);
        }
    }
}
