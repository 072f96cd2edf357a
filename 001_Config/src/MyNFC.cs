/*
 * Drives an NFC tag reader through one of three backends chosen from the device string given to
 * the constructor. It offers tag operations: UID inventory, block read and write, and a
 * check-and-set of a flag byte at address 13. Each operation packs the tag UID and an address into
 * a payload, which iCmd.set_cmd wraps into a frame. The frame goes out through whichever backend
 * exists, and isAck validates the reply before fields are read at fixed offsets. The constructor
 * creates at most one backend, so the repeated null checks reach only that one; with none,
 * operations return false, 0 or an empty string.
 */
using System;

namespace Config
{
    class MyNFC : IDisposable
    {
        MyComR iCom;
        MyFeig iFeig;
        MyHfr iHfr;
        MyCmd iCmd;

        /// <summary>
        /// Device string, replaced by StartScan and reused by OpenDev.
        /// </summary>
        public string dstr;
        public int portNo;

        public MyNFC(MyCmd iCmd,string dstr,bool bdebug,Parts ipart)
        {
            this.iCmd = iCmd;
            this.dstr = dstr;

            // The serial key takes precedence; the other two backends are considered only when
            // ipart.check_jobs passes for its flag. If nothing matches, all backends stay null.
            if (dstr.Contains(MyStr.serialPortKey))
            {
                this.iCom = new MyComR(iCmd, MyStr.nfcIn, MyStr.nfcOut, bdebug);
            }
            else if (ipart.check_jobs(0x0100000000000000UL))
            {
                if (dstr.Contains(MyStr.feigPortKey))
                {
                    this.iFeig = new MyFeig(iCmd, MyStr.nfcIn, MyStr.nfcOut, bdebug);
                }
                else if (dstr.Contains(MyStr.hfrPortKey))
                {
                    this.iHfr = new MyHfr(iCmd, MyStr.nfcIn, MyStr.nfcOut, bdebug);
                }
            }
        }
        /// <summary>
        /// Reports whether the present backend found its device; false with no backend.
        /// </summary>
        public bool getbfindDev()
        {
            bool ret = false;

            if (null == iCom)
            {
            }
            else
            {
                ret = iCom.bfindDev;
            }
            if (null == iFeig)
            {
            }
            else
            {
                ret = iFeig.bfindDev;
            }
            if (null == iHfr)
            {
            }
            else
            {
                ret = iHfr.bfindDev;
            }
            return ret;
        }
        /// <summary>
        /// Stores the new port and device string, then opens the backend with that string and
        /// returns whether a device was found.
        /// </summary>
        public bool StartScan(int portNo, string dstr)
        {
            bool ret = false;

            this.portNo = portNo;
            this.dstr = dstr;

            if (null == iCom)
            {
            }
            else
            {
                iCom.OpenDev(dstr);
                ret = iCom.bfindDev;
            }
            if (null == iFeig)
            {
            }
            else
            {
                iFeig.OpenDev(dstr);
                ret = iFeig.bfindDev;
            }
            if (null == iHfr)
            {
            }
            else
            {
                iHfr.OpenDev(dstr);
                ret = iHfr.bfindDev;
            }
            return ret;
        }

        /// <summary>
        /// Copies len bytes and returns the next destination offset as a byte, e.g. copying an
        /// 8-byte UID at offset 0 returns 8; offsets past 255 wrap.
        /// </summary>
        byte buf2buf(byte[] dbuf, byte doffset, byte[] sbuf, byte soffset, int len)
        {
            byte k = 0;
            for (k = 0; k < len; k++)
            {
                dbuf[k + doffset] = sbuf[k + soffset];
            }
            k = (byte)(len + doffset);
            return k;
        }
        /************************************
        * read block 
        * pUid  : uid data.
        * nfcblock [in ]: block addr + block number
        * nfcblock[out]: block data
        * 
        * cmd2:3
        *   use 4 byte (32bit) based on block
        * 
        * cmd2:1 : as single block
        * return : read bytes
        * ********************************/
        public int ReadBlock(byte[] pUid, ref ISO15693_BLOCKPARAM pBlock, int port,byte cmd2)
        {
            // The payload is the 8-byte UID, a 2-byte start and a 1-byte count, 11 bytes in all;
            // start and count are both multiplied by the block size.
            int iRet = 0;
            byte[] dbuf = new byte[32];
            byte[] sbuf1 = new byte[256];
            byte[] sbuf2 = new byte[256];

            byte cmd1 = 0xA9;
            byte k;
            byte i;

            byte rxlen = 0;
            // cmd2 = 3 counts in 4-byte units; any other value counts single bytes.
            UInt32 bsize = getblocksize(cmd2);

            i = 0;
            i = buf2buf(dbuf, i, pUid, 0, 8);
            i = iCmd.val2buf(dbuf, i, 2, pBlock.addr* bsize);
            i = iCmd.val2buf(dbuf, i, 1, pBlock.num* bsize);
            // The second out value of set_cmd (here k) is the frame length passed to the backend's
            // write.
            iCmd.set_cmd(cmd1, cmd2, i, dbuf, sbuf1, out i, out k, port);

            if(iCom != null)
                rxlen = iCom.write(sbuf1, k, true, true, sbuf2);

            if (iFeig != null)
                rxlen = iFeig.write(sbuf1, k, true, true, sbuf2);

            if (iHfr != null)
                rxlen = iHfr.write(sbuf1, k, true, true, sbuf2);

            // The reply must be at least 18 bytes, carry 0xAA and cmd2 in bytes 1 and 2, and echo
            // the UID from offset 4.
            if (!isAck(sbuf2, rxlen, 0xAA, cmd2, pUid, 18))
            {
                return iRet;
            }

            // Byte 3 is a length that must equal 10 plus the requested byte count. E.g. cmd2 = 3
            // and num = 2 expect 18 and copy 8 data bytes from offset 14, clipped to the block
            // buffer; any other length returns 0.
            if (sbuf2[3] == 10 + pBlock.num * bsize)
            {
                rxlen = (byte)(sbuf2[3] - 10);
                if (rxlen > pBlock.block.Length)
                {
                    rxlen = (byte)pBlock.block.Length;
                }

                buf2buf(pBlock.block, 0, sbuf2, 14, rxlen);
            }
            else
            {
                rxlen = 0;
            }
            iRet = rxlen;

            return iRet;
        }
        UInt32 getblocksize(byte cmd2)
        {
            return (UInt32)(cmd2 == 3 ? 4 : 1);
        }
        /****************************************
        * write block
        * cmd2:1 : as single block
        * cmd2:3 : use 4 byte (32bit) based on block
        * return   : write bytes
        * ********************************/
        public int WriteBlock(byte[] pUid, ref ISO15693_BLOCKPARAM pBlock, int port, byte cmd2)
        {
            // The payload is the UID, the 2-byte address and num * bsize data bytes from the block
            // buffer; that byte count is the return value on success.
            int iRet = 0;
            byte[] dbuf = new byte[256];
            byte[] sbuf1 = new byte[256];
            byte[] sbuf2 = new byte[256];

            byte cmd1 = 0xA7;

            byte k;
            byte i;
            byte rxlen = 0;

            UInt32 bsize = getblocksize(cmd2);
            UInt32 raddr;

            UInt32 waddr = pBlock.addr * bsize;

            i = 0;
            i = buf2buf(dbuf, i, pUid, 0, 8);
            i = iCmd.val2buf(dbuf, i, 2, waddr );

            // The count is cast to a byte, so it must stay below 256 to match the data copied.
            iRet = (byte)(pBlock.num * bsize);
            i = buf2buf(dbuf, i, pBlock.block, 0, iRet);

            iCmd.set_cmd(cmd1, cmd2, i, dbuf, sbuf1, out i, out k, port);

            if (iHfr != null)
                rxlen = iHfr.write(sbuf1, k, true, true, sbuf2);

            if (iCom != null)
                rxlen = iCom.write(sbuf1, k, true, true, sbuf2);

            if (iFeig != null)
                rxlen = iFeig.write(sbuf1, k, true, true, sbuf2);

            // A write acknowledgment carries 0xA8. The echoed address at offset 12 must also equal
            // waddr and the status byte at 14 must be 0; otherwise 0 is returned.
            if (!isAck(sbuf2, rxlen,0xA8, cmd2, pUid, 18))
            {
                return 0;
            }

            iCmd.buf2val(sbuf2, 12, 2, out raddr);
            if(raddr != waddr)
            {
                return 0;
            }

            iCmd.buf2val(sbuf2, 14, 1, out raddr);
            if(raddr != 0)
            {
                return 0;
            }
            return iRet;
        }

        public int GetUid(ref ISO15693_UIDPARAM pUid, int port)
        {

            // Inventory sends a fixed 8-byte payload with cmd2 = 2; the reply is checked without a
            // UID and needs only 15 bytes.
            int iRet = 0;
            byte[] dbuf = new byte[256];
            byte[] sbuf = new byte[256];
            byte k, i;
            byte rxlen = 0;

            byte[] cdef = new byte[32];
            byte cmd2 = (byte)0x2;  //inventory

            iCmd.val2buf(cdef, 0, 8, 0xA55A4567UL);
            iCmd.set_cmd(0xA9, cmd2, 8, cdef, dbuf, out k, out i, port);

            if (iHfr != null)
                rxlen = iHfr.write(dbuf, i, true, true, sbuf);

            if (iCom != null)
                rxlen = iCom.write(dbuf, i, true, true, sbuf);

            if (iFeig != null)
                rxlen = iFeig.write(dbuf, i , true, true, sbuf);

            if (!isAck(sbuf, rxlen, 0xAA, cmd2, null, 15))
            {
                return iRet;
            }

            // Byte 3 gives the number of UID bytes that follow from offset 4, 8 per UID, so 16
            // bytes yield num = 2; the copy is clipped to the uid buffer.
            rxlen = sbuf[3];
            if (rxlen > pUid.uid.Length)
            {
                rxlen = (byte)pUid.uid.Length;
            }

            buf2buf(pUid.uid, 0, sbuf, 4, rxlen);
            pUid.num = (UInt32)(rxlen / 8);
            pUid.result.flag = 0;
            iRet = (int)pUid.num;

            return iRet;
        }

        internal int GetFFM(ref st_nfc nfc, int port)
        {
            // Returns 1 when the byte at address 13 could be read, whatever its value; bit 0 of
            // that byte goes into nfc.bffm.
            int iRet = 0;
            byte[] dbuf = new byte[32];
            byte[] sbuf = new byte[256];
            byte[] sbuf2 = new byte[256];
            byte i, k;
            byte rxlen = 0;

            byte cmd1 = 0xA9;
            byte cmd2 = (byte)0x06;

            UInt32 raddr;
            UInt32 maddr = 13;
            UInt32 rval;
            byte[] pUid = new byte[8];

            // checkFFM may set the flag first; its result is not consulted, and the read below
            // runs either way.
            this.checkFFM(ref nfc ,port);

            nfc.getUid(pUid);

            i = 0;
            i = buf2buf(dbuf, i, pUid, 0, 8);
            i = iCmd.val2buf(dbuf, i, 2, maddr);
            i = iCmd.val2buf(dbuf, i, 1, 1);
            iCmd.set_cmd(cmd1, cmd2, i, dbuf, sbuf, out i, out k, port);

            if (iHfr != null)
                rxlen = iHfr.write(sbuf, k, true, true, sbuf2);

            if (iCom != null)
                rxlen = iCom.write(sbuf, k, true, true, sbuf2);

            if (iFeig != null)
                rxlen = iFeig.write(sbuf, k, true, true, sbuf2);


            if (!isAck(sbuf2, rxlen, 0xAA, cmd2, pUid, 18))
            {
                return iRet;
            }

            // The echoed address must be 13 for the reply to count.
            iCmd.buf2val(sbuf2, 12, 2, out raddr);
            if (raddr != maddr)
            {
                return iRet;
            }

            iRet = 1;
            iCmd.buf2val(sbuf2, 14, 1, out rval  );
            nfc.bffm  = ((rval & 0x01) == 0x01);

            return iRet;
        }
        internal bool checkFFM(ref st_nfc nfc, int port)
        {
            // Reads address 13 with cmd2 = 5; if bit 0 is already set, it returns true without
            // writing.
            bool bRet = false;
            byte[] dbuf = new byte[32];
            byte[] sbuf = new byte[256];
            byte[] sbuf2 = new byte[256];
            byte i, k;
            byte rxlen = 0;

            byte cmd1 = 0xA9;
            byte cmd2 = (byte)0x5;

            UInt32 raddr;
            UInt32 maddr = 13;
            UInt32 rval;
            byte[] pUid = new byte[8];

            nfc.getUid(pUid);

            i = 0;
            i = buf2buf(dbuf, i, pUid, 0, 8);
            i = iCmd.val2buf(dbuf, i, 2, maddr);
            i = iCmd.val2buf(dbuf, i, 1, 1);
            iCmd.set_cmd(cmd1, cmd2, i, dbuf, sbuf, out i, out k, port);

            if (iHfr != null)
                rxlen = iHfr.write(sbuf, k, true, true, sbuf2);

            if (iCom != null)
                rxlen = iCom.write(sbuf, k, true, true, sbuf2);

            if (iFeig != null)
                rxlen = iFeig.write(sbuf, k, true, true, sbuf2);


            if (!isAck(sbuf2, rxlen, 0xAA, cmd2, pUid, 18))
            {
                return bRet;
            }

            iCmd.buf2val(sbuf2, 12, 2, out raddr);
            if (raddr != maddr)
            {
                return bRet;
            }

            iCmd.buf2val(sbuf2, 14, 1, out rval);
            if ((rval & 0x01) == 0x01)
            {
                return true;
            }

            // Otherwise it writes 1 to address 13 and then 0x90 to address 0, stopping at the
            // first unacknowledged write; the result tells whether both were acknowledged.
            bRet = writeByte( port, cmd2, maddr, 1, pUid);
            if (!bRet)
                return bRet;

            bRet = writeByte( port, cmd2, 0, 0x90, pUid);
            return bRet;
        }
        private bool writeByte(int port, byte cmd2, uint addr, byte val ,byte[]pUid)
        {
            // Sends the UID, a 2-byte address and one value byte with cmd1 0xA7; unlike
            // WriteBlock, success needs only a 0xA8 acknowledgment, with no check of the echoed
            // address or status.
            bool bRet = false;
            byte[] dbuf = new byte[32];
            byte[] sbuf = new byte[256];
            byte[] sbuf2 = new byte[256];
            byte i;
            byte k;
            byte rxlen = 0;

            i = 0;
            i = buf2buf(dbuf, i, pUid, 0, 8);
            i = iCmd.val2buf(dbuf, i, 2,addr);
            i = iCmd.val2buf(dbuf, i, 1, val );

            iCmd.set_cmd(0xA7, cmd2, i, dbuf, sbuf, out i, out k, port);

            if (iHfr != null)
                rxlen = iHfr.write(sbuf, k, true, true, sbuf2);

            if (iCom != null)
                rxlen = iCom.write(sbuf, k, true, true, sbuf2);

            if (iFeig != null)
                rxlen = iFeig.write(sbuf, k, true, true, sbuf2);


            if (!isAck(sbuf2, rxlen, 0xA8, cmd2, pUid,18))
            {
                return bRet;
            }
            return true;
        }

        private bool isAck(byte[] rxbuf, byte rxlen, byte cmd1,byte cmd2, byte[]pUid,int minlen)
        {
            // Checks, in order, the minimum length, frame validity by iCmd.checkFrame over rxlen
            // bytes, command bytes 1 and 2, and, when pUid is given, the UID echoed from offset 4;
            // any failure returns false.
            bool bRet = false;
            int bstart =  4;

            if(rxlen < minlen)
            {
                return bRet;
            }

            if(!iCmd.checkFrame(rxbuf,0,rxlen))
            {
                return bRet;
            }
            if(rxbuf[1] != cmd1 || rxbuf[2] != cmd2)
            {
                return bRet;
            }

            if (pUid != null)
            {
                for (int i = 0; i < pUid.Length; i++)
                {
                    if (rxbuf[bstart + i] != pUid[i])
                    {
                        return bRet;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Reopens with the stored dstr, unlike StartScan, which takes a new one.
        /// </summary>
        internal bool OpenDev()
        {
            bool ret = false;

            if (null == iCom)
            {
            }
            else
            {
                iCom.OpenDev(dstr);
                ret = iCom.bfindDev;
            }
            if (null == iFeig)
            {
            }
            else
            {
                iFeig.OpenDev(dstr);
                ret = iFeig.bfindDev;
            }
            if (null == iHfr)
            {
            }
            else
            {
                iHfr.OpenDev(dstr);
                ret = iHfr.bfindDev;
            }
            return ret;
        }
        /// <summary>
        /// Closes the device but keeps the backend, so OpenDev can reopen it.
        /// </summary>
        internal void CloseDev()
        {
            if (null == iHfr)
            {
            }
            else
            {
                iHfr.CloseDev();
            }
            if (null == iCom)
            {
            }
            else
            {
                iCom.CloseDev();
            }
            if (null == iFeig)
            {
            }
            else
            {
                iFeig.CloseDev();
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Closes and drops the backend, so afterwards every operation behaves as with no backend.
        /// </summary>
        public void Dispose()
        {
            if (null == iHfr)
            {
            }
            else
            {
                iHfr.CloseDev();
                iHfr = null;
            }
            if (null == iCom)
            {
            }
            else
            {
                iCom.CloseDev();
                iCom = null;
            }
            if (null == iFeig)
            {
            }
            else
            {
                iFeig.CloseDev();
                iFeig = null;
            }
        }
        internal void CloseObj()
        {
            // Calls both CloseObj and Close on the backend but keeps the reference.
            if (null == iHfr)
            {
            }
            else
            {
                iHfr.CloseObj();
                iHfr.Close();
            }
            if (null == iCom)
            {
            }
            else
            {
                iCom.CloseObj();
                iCom.Close();
            }
            if (null == iFeig)
            {
            }
            else
            {
                iFeig.CloseObj();
                iFeig.Close();
            }
        }
        #endregion

        /// <summary>
        /// Forwards the periodic tick to the backend.
        /// </summary>
        internal void timer_tick()
        {
            if (null == iHfr)
            {
            }
            else
            {
                iHfr.timer_tick();
            }
            if (null == iCom)
            {
            }
            else
            {
                iCom.timer_tick();
            }
            if (null == iFeig)
            {
            }
            else
            {
                iFeig.timer_tick();
            }
        }

        internal string getsReader()
        {
            // Stays empty when there is no backend.
            string sRet = "";
            if (iHfr!= null)
            {
                sRet = iHfr.getsReader();
            }
            if (iCom != null)
            {
                sRet = iCom.getsReader();
            }
            if (iFeig != null)
            {
                sRet = iFeig.getsReader();
            }

            return sRet;
        }
        internal int getFWVer()
        {
            // Only the serial backend reports a firmware version; the others give 0.
            if(iCom!=null)
            {
                return iCom.getFWVer();
            }

            return 0;
        }
        internal void Write(byte[] buf)
        {
            // Sends a raw buffer on the serial backend only, and other backends ignore the call;
            // the reply buffer is discarded.
            byte[] sbuf = new byte[256];
            byte rlen;
            if (iCom != null)
            {
                rlen = iCom.write(buf, (byte)buf.Length
                        , true, true, sbuf);
            }
        }
    }
}
