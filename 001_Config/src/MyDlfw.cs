/*
 * Runs a firmware download over a serial port as a state machine: each call to Dlfw performs one
 * exchange and advances dlfwSta, so the caller repeats the call while it returns true and then
 * checks dlfwSta for STA_OK or STA_ERROR. Every exchange goes through write and read. write frames
 * a command word, the running command index and a payload into a fixed txLen-byte packet and
 * remembers its checksum. read waits for a reply and accepts it only if it echoes that checksum
 * and, where asked, the next index. Both use the shared m_acBuffer and port, so calls must not
 * interleave. The driver path connects, checks version and config, erases and rewrites config if
 * it differs, then sends the image in chunks through UpdateAPROM, while the reader path goes from
 * the device id check straight to the chunks.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace Config
{
    public class MyDlfw
    {
        SerialPort serialPort1;
        /// <summary>
        /// Shared frame buffer for both directions: write clears it and fills it with the outgoing
        /// packet, and read overwrites its start with the reply.
        /// </summary>
        byte[] m_acBuffer = new byte[1024];

        /// <summary>
        /// Current step of Dlfw; STA_INIT has no case there, so the first call moves to
        /// STA_CONNECT.
        /// </summary>
        internal DlfwSta dlfwSta = DlfwSta.STA_INIT;

        /// <summary>
        /// Target config words, set by init only for the driver type; only elements 0 and 1 are
        /// compared or sent.
        /// </summary>
        uint[] newConfig;
        /// <summary>
        /// Config last reported by the device, from ReadConfig or the UpdateConfig reply; only the
        /// first two of its four slots are filled.
        /// </summary>
        internal uint[] curConfig = new uint[4];
        /// <summary>
        /// Index placed in each outgoing packet. write adds 2 after sending, and read with
        /// bCheckIndex expects the reply to carry the sent index plus 1, that is the new value
        /// minus 1. Example: a packet sent with 0xAA55AA55 leaves 0xAA55AA57 and needs a reply
        /// index of 0xAA55AA56.
        /// </summary>
        uint m_uCmdIndex;
        /// <summary>
        /// Checksum of the last packet sent; read rejects a reply whose first two header bytes
        /// differ from it.
        /// </summary>
        ushort m_usCheckSum;
        uint m_deviceId;
        byte m_version;

        /// <summary>
        /// m_StartAddr is where the image begins and m_EndAddr advances by each accepted chunk, so
        /// m_EndAddr - m_StartAddr counts image bytes already sent; m_wlen is the size of the last
        /// chunk.
        /// </summary>
        internal uint m_uAPROM_Addr;
        internal uint m_uAPROM_Offset;
        internal uint m_uAPROM_Size;
        internal uint m_StartAddr;
        internal uint m_EndAddr;
        internal uint m_wlen;

        /// <summary>
        /// Consecutive failures counted by mayTry; shared by every state and cleared on any
        /// success.
        /// </summary>
        uint retry;
        
        private uint NDA102_UID = 0x00B05720;
        private uint STM103_UID = 0xA55A0103;
        DlfwType ndlfw;

        /// <summary>
        /// Packet sizes set by init: 64 bytes out for both types, 80 bytes back for the driver and
        /// 16 for the reader; any other DlfwType leaves them 0.
        /// </summary>
        int txLen, rxLen;

        public MyDlfw(SerialPort serialPort1, uint[] newConfig, DlfwType ndlfw)
        {
            init(serialPort1, newConfig, ndlfw);
        }

        /// <summary>
        /// Copies newConfig element by element only for the driver type; for the reader it is not
        /// read. Resets the address fields but leaves dlfwSta, retry and m_uCmdIndex as they were,
        /// so calling it again does not restart the state machine.
        /// </summary>
        public void init(SerialPort serialPort1, uint[] newConfig, DlfwType ndlfw)
        {
            this.ndlfw = ndlfw;
            this.serialPort1 = serialPort1;
            if (ndlfw == DlfwType.DLFW_DRIVER)
            {
                this.newConfig = new uint[newConfig.Length];
                for (int i = 0; i < newConfig.Length; i++)
                {
                    this.newConfig[i] = newConfig[i];
                }
                txLen = 64;
                rxLen = 80;
            }
            else if (ndlfw == DlfwType.DLFW_READER)
            {
                txLen = 64;
                rxLen = 16;
            }

            m_uAPROM_Addr = 0;
            m_StartAddr = 0;
            m_EndAddr = 0;
        }

        /// <summary>
        /// Copies len bytes from buf2 at offset2 into buf1 at offset1; the destination comes first.
        /// </summary>
        private void buf2buf(byte[] buf1, int offset1, byte[] buf2, int offset2, int len)
        {
            int i;
            for (i = 0; i < len; i++)
            {
                buf1[i + offset1] = buf2[i + offset2];
            }
        }

        private void setbuf(byte[] buf, byte val, int len)
        {
            int i;
            for (i = 0; i < len; i++)
            {
                buf[i] = val;
            }
        }

        /// <summary>
        /// Writes the low len bytes of val little-endian at i0 and returns the index just past
        /// them; a len outside 1 to 4 writes nothing and returns i0. Example: 0x12345678 with len 4
        /// at 0 gives 78 56 34 12 and returns 4. The index is a byte, so offsets stay below 256,
        /// and callers chain the return value to append fields.
        /// </summary>
        public byte val2buf(byte[] buf, byte i0, int len, uint val)
        {
            byte i = i0;
            if (len == 1)
            {
                buf[i++] = (byte)(val & 0xFF);
            }
            else if (len == 2)
            {
                buf[i++] = (byte)(val & 0xFF);
                buf[i++] = (byte)((val >> 8) & 0xFF);
            }
            else if (len == 3)
            {
                buf[i++] = (byte)(val & 0xFF);
                buf[i++] = (byte)((val >> 8) & 0xFF);
                buf[i++] = (byte)((val >> 16) & 0xFF);
            }
            else if (len == 4)
            {
                buf[i++] = (byte)(val & 0xFF);
                buf[i++] = (byte)((val >> 8) & 0xFF);
                buf[i++] = (byte)((val >> 16) & 0xFF);
                buf[i++] = (byte)((val >> 24) & 0xFF);
            }
            return i;
        }

        /// <summary>
        /// Reverse of val2buf: reads len bytes little-endian from i0 and returns i0 + len; other
        /// lengths set val to 0 and return i0. Example: bytes 34 12 with len 2 give 0x1234.
        /// </summary>
        public int buf2val(byte[] buf, int i0, int len, out uint val)
        {
            if (len == 1)
            {
                val = buf[i0];
            }
            else if (len == 2)
            {
                val = buf[i0 + 1];
                val <<= 8;
                val |= buf[i0];
            }
            else if (len == 3)
            {
                val = buf[i0 + 2];
                val <<= 8;
                val |= buf[i0 + 1];
                val <<= 8;
                val |= buf[i0];
            }
            else if (len == 4)
            {
                val = buf[i0 + 3];
                val <<= 8;
                val |= buf[i0 + 2];
                val <<= 8;
                val |= buf[i0 + 1];
                val <<= 8;
                val |= buf[i0];
            }
            else
            {
                val = 0;
                return i0;
            }

            return i0 + len;
        }

        /// <summary>
        /// Plain 16-bit sum of the bytes; the ushort would wrap past 65535, though a 64-byte packet
        /// reaches at most 64 × 255 = 16320.
        /// </summary>
        private ushort Checksum(byte[] buf, int offset, int len)
        {
            ushort sum = 0;
            int i;

            for (i = 0; i < len; i++)
            {
                sum += buf[i + offset];
            }

            return sum;
        }

        /// <summary>
        /// Waits up to timeout ms, polling every 10 ms, for exactly rxLen bytes, then reads what is
        /// there and validates it; returns true only for a reply that passes every check.
        /// </summary>
        private bool read(byte[] buf, int maxLen, int timeout, bool bCheckIndex)
        {
            try
            {
                uint usCheckSum, uIndex;
                int len, newTimeout;
                int start = 0;
                if (!serialPort1.IsOpen)
                {
                    serialPort1.Open();
                }

                // The reply header sits rxLen - 16 bytes in: at 64 in the 80-byte driver reply, at
                // 0 in the 16-byte reader reply; bytes before it are skipped.
                int remain_maxlen = rxLen - 16;
                // Timeout rounded up to whole 10 ms polls: 200 gives 20, 205 gives 21.
                newTimeout = timeout / 10;
                if (0 < (timeout % 10))
                    newTimeout++;
                while (newTimeout != 0)
                {
                    // Only an exact byte count ends the wait early; any other count runs to the
                    // timeout and is then read as it stands.
                    if (serialPort1.BytesToRead == rxLen)
                        break;
                    Thread.Sleep(10);
                    newTimeout--;
                }

                // SerialPort.Read returns once some bytes are available, so a short reply yields a
                // smaller len.
                len = serialPort1.Read(m_acBuffer, 0, rxLen);
                // Too short to reach the header: for the driver, 64 bytes or fewer fail.
                if (len <= remain_maxlen)
                {
                    return false;
                }

                start = remain_maxlen;
                // Header layout from start: bytes 0-1 checksum echo, 4-7 index, payload from 8.
                buf2val(m_acBuffer, start, 2, out usCheckSum);
                buf2val(m_acBuffer, start + 4, 4, out uIndex);

                if (len < 8) return false;
                if (bCheckIndex) if (uIndex != m_uCmdIndex - 1) return false;
                if (usCheckSum != m_usCheckSum) return false;

                // Caps the copy at the payload received: a full reply gives 80 - 8 - 64 = 8 bytes
                // for the driver and 16 - 8 - 0 = 8 for the reader.
                if (maxLen > len - 8 - start)
                    maxLen = len - 8 - start;
                if (buf != null && maxLen > 0)
                {
                    buf2buf(buf, 0, m_acBuffer, start + 8, maxLen);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any port error, a failed Open included, is shown and reported as a failed read,
                // which mayTry counts like a timeout.
                MyUtil.DisplayException("MyDlfw", ex);
                return false;
            }
        }

        /// <summary>
        /// Builds one packet of exactly txLen bytes: command word at 0-3, m_uCmdIndex at 4-7, then
        /// at most txLen - 8 = 56 payload bytes, the rest zero.
        /// </summary>
        private bool write(uint uCmd, byte[] buf, int dwLen)
        {
            try
            {
                if (!serialPort1.IsOpen)
                {
                    serialPort1.Open();
                }

                int iMaxTxLen = txLen;
                int iTxLen = dwLen;
                if (iTxLen > iMaxTxLen - 8)
                    iTxLen = iMaxTxLen - 8;
                // Clears the whole shared buffer so leftovers from the last reply enter neither
                // the packet nor its checksum.
                setbuf(m_acBuffer, 0, m_acBuffer.Length);
                val2buf(m_acBuffer, 0, 4, uCmd);
                val2buf(m_acBuffer, 4, 4, m_uCmdIndex);
                if (buf != null && iTxLen > 0)
                {
                    buf2buf(m_acBuffer, 8, buf, 0, iTxLen);
                }

                // Checksum over the full padded packet, kept for the reply check in read.
                m_usCheckSum = Checksum(m_acBuffer, 0, iMaxTxLen);

                // Drops unread input so stale bytes cannot satisfy the next read's byte-count
                // wait.
                serialPort1.DiscardInBuffer();
                serialPort1.Write(m_acBuffer, 0, iMaxTxLen);
                m_uCmdIndex = m_uCmdIndex + 2;//等待回應時，CMDINDEX +2

                return true;
            }
            catch (Exception ex)
            {
                MyUtil.DisplayException("MyDlfw", ex);
                return false;
            }
        }

        /// <summary>
        /// Resets m_uCmdIndex to a fixed start value and also sends that value as the payload. Only
        /// the reply decides the result, and it is read without the index check; afterwards write
        /// has moved the index on by 2, so later checked replies count from there.
        /// </summary>
        internal bool SyncPackno()
        {
            bool bret = false;
            byte cnt = 0;
            byte[] acTxBuf = new byte[64];
            m_uCmdIndex = 0xAA55AA55;

            cnt = val2buf(acTxBuf, 0, 4, m_uCmdIndex);

            write(0xA400A55A, acTxBuf, cnt);

            bret = read(null, 0, 200, false);

            return bret;
        }

        /// <summary>
        /// Sends the command with no payload and takes the first payload byte of a reply that
        /// passes the index check; ver is untouched on failure.
        /// </summary>
        internal bool ReadVersion(ref byte ver)
        {
            bool bret = false;
            byte[] acRxBuf = new byte[16];
            write(0xA600A55A, null, 0);
            bret = read(acRxBuf, 1, 200, true);
            if (bret)
            {
                ver = acRxBuf[0];
            }
            return bret;
        }

        /// <summary>
        /// Same pattern, taking four payload bytes as a little-endian id.
        /// </summary>
        internal bool ReadDeviceID(ref uint uID)
        {
            bool bret = false;
            byte[] acRxBuf = new byte[16];
            write(0xB100A55A, null, 0);
            bret = read(acRxBuf, 4, 200, true);
            if (bret)
            {
                buf2val(acRxBuf, 0, 4, out uID);
            }
            return bret;
        }

        /// <summary>
        /// Fills config[0] and config[1] from the eight payload bytes, so config needs at least two
        /// slots.
        /// </summary>
        internal bool ReadConfig(uint[] config)
        {
            bool bret = false;
            byte[] acRxBuf = new byte[16];
            write(0xA200A55A, null, 0);
            bret = read(acRxBuf, 8, 200, true);
            if (bret)
            {
                buf2val(acRxBuf, 0, 4, out config[0]);
                buf2val(acRxBuf, 4, 4, out config[1]);
            }
            return bret;
        }

        /// <summary>
        /// Sends config[0] and config[1] as an 8-byte payload and stores the two words of the reply
        /// in response; the caller compares them with what was sent.
        /// </summary>
        internal bool UpdateConfig(uint[] config, uint[] response)
        {
            bool bret = false;
            byte cnt = 0;
            byte[] acTxBuf = new byte[16];
            byte[] acRxBuf = new byte[16];
            cnt = val2buf(acTxBuf, cnt, 4, config[0]);
            cnt = val2buf(acTxBuf, cnt, 4, config[1]);
            write(0xA100A55A, acTxBuf, cnt);
            bret = read(acRxBuf, 8, 200, true);
            if (bret)
            {
                buf2val(acRxBuf, 0, 4, out response[0]);
                buf2val(acRxBuf, 4, 4, out response[1]);
            }
            return bret;
        }

        /// <summary>
        /// Sends the next chunk of buf, taken at offset cur_addr - start_addr, and sets wlen to its
        /// data byte count. The chunk area is txLen - 8 = 56 bytes: the first chunk, when cur_addr
        /// equals start_addr, also carries start_addr and total_len and so holds 48 data bytes,
        /// later chunks hold 56. Example: a 200-byte image goes as 48, 56, 56 and 40 bytes.
        /// </summary>
        internal bool UpdateAPROM(uint start_addr, uint total_len, uint cur_addr, byte[] buf, ref uint wlen)
        {
            bool bret = false;
            byte cnt;

            // Image bytes still unsent from cur_addr.
            int addr_len = (int)(total_len - (cur_addr - start_addr));
            byte[] acTxBuf = new byte[txLen - 8];//扣掉header
            
            int cur_len = (int)(cur_addr-start_addr);
            
            if (start_addr == cur_addr)
            {
                if (addr_len > acTxBuf.Length - 8)
                    addr_len = acTxBuf.Length - 8;
                cnt = 0;
                cnt = val2buf(acTxBuf, cnt, 4, start_addr);
                cnt = val2buf(acTxBuf, cnt, 4, total_len);
                buf2buf(acTxBuf, cnt, buf, cur_len, addr_len);
                bret = write(0xA000A55A, acTxBuf, addr_len + 8);
                if (bret)
                {
                    bret = read(null, 0, 500, true);
                }
            }
            else
            {
                if (addr_len > acTxBuf.Length)
                    addr_len = acTxBuf.Length;
                
                buf2buf(acTxBuf, 0, buf, cur_len, addr_len);
                bret = write(0xA700A55A, acTxBuf, addr_len);
                if (bret)
                {
                    bret = read(null, 0, 400, true);
                }
            }

            // Set even when the exchange fails; Dlfw adds it to m_EndAddr only on success, so a
            // failed chunk is sent again from the same address.
            wlen = (uint)addr_len;
            return bret;
        }

        internal bool EraseAll()
        {
            bool bret = false;
            bret = write(0xA300A55A, null, 0);
            if (bret)
            {
                bret = read(null, 0, 500, true);
            }
            return bret;
        }

        /// <summary>
        /// The reply is read without the index check, since in Dlfw this runs before SyncPackno
        /// sets the index; its four bytes go to m_deviceId, which the ReadDeviceID step later
        /// overwrites.
        /// </summary>
        internal bool CMD_Connect()
        {
            bool bret = false;
            byte[] acRxBuf = new byte[16];
            bret = write(0xAE00A55A, null, 0);
            if (bret)
            {
                bret = read(acRxBuf, 4, 160, false);

                if (bret)
                {
                    buf2val(acRxBuf, 0, 4, out m_deviceId);
                }
            }
            return bret;
        }

        /// <summary>
        /// No index check on the reply; Dlfw calls this after a failed chunk.
        /// </summary>
        internal bool CMD_Resend()
        {
            bool bret = false;
            bret = write(0xFF00A55A, null, 0);
            if (bret)
            {
                bret = read(null, 0, 500, false);
            }
            return bret;
        }

        /// <summary>
        /// Sends only; no reply is awaited.
        /// </summary>
        internal bool RunAPROM()
        {
            return write(0xAB00A55A, null, 0);
        }

        /// <summary>
        /// Only NDA102_UID sets the layout: start and offset 0, size from the low 15 bits of cfg2,
        /// so cfg2 = 0x0000C800 gives 0x4800 = 18432 bytes. Any other id returns false with the
        /// fields unchanged; Dlfw ignores the return, so its size check then uses the earlier
        /// m_uAPROM_Size, which is 0 on a fresh object.
        /// </summary>
        internal bool UpdateSizeInfo(uint uID, uint cfg1, uint cfg2)
        {
            if (uID == NDA102_UID)
            {
                m_StartAddr = 0x00000000;
                m_uAPROM_Size = cfg2 & 0x00007FFF;
                m_uAPROM_Offset = 0x00000000;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Performs one step per call and returns true unless the step ends in STA_ERROR, a version
        /// or size mismatch, or the final STA_RUN_APROM step, which sets STA_OK and still returns
        /// false. A failed exchange that has not used up its retries keeps the state, so the next
        /// call repeats it.
        /// </summary>
        public bool Dlfw(byte[] buf, int version)
        {
            bool bret = false;
            // Bytes to send: the driver type leaves out the last 16 bytes of buf, and chunks are
            // taken from its start.
            uint len = (uint)((ndlfw == DlfwType.DLFW_DRIVER) ? buf.Length-16:buf.Length);
            switch (dlfwSta)
            {
                case DlfwSta.STA_CONNECT:
                    bret = CMD_Connect();
                    // Connect allows 50 consecutive failures, later steps 10.
                    mayTry(bret, 50);
                    if (bret)
                    {
                        dlfwSta = DlfwSta.STA_SYNC_PACKNO1;
                    }
                    break;
                case DlfwSta.STA_SYNC_PACKNO1:
                    bret = SyncPackno();
                    mayTry(bret, 10);
                    if (bret)
                    {
                        dlfwSta = DlfwSta.STA_READ_VERSION;
                    }
                    break;
                case DlfwSta.STA_READ_VERSION:
                    bret = ReadVersion(ref m_version);
                    mayTry(bret, 10);
                    if (bret)
                    {
                        // A version that differs from the reported byte stops at once, without
                        // retries.
                        if (version == m_version)
                        {
                            dlfwSta = DlfwSta.STA_READ_DEVICE_ID;

                        }
                        else
                        {
                            dlfwSta = DlfwSta.STA_ERROR;
                            return false;
                        }
                    }
                    break;
                case DlfwSta.STA_READ_DEVICE_ID:
                    bret = ReadDeviceID(ref m_deviceId);
                    mayTry(bret, 10);
                    if (bret)
                    {
                        if (ndlfw == DlfwType.DLFW_DRIVER)
                        {
                            dlfwSta = DlfwSta.STA_READ_CONFIG;
                        }
                        else if (ndlfw == DlfwType.DLFW_READER)
                        {
                            // A reader whose id does not match ends the update, as a version
                            // mismatch does.
                            if (m_deviceId == STM103_UID)
                            {
                                m_StartAddr = 0x08004000;
                                m_EndAddr = m_StartAddr;
                                dlfwSta = DlfwSta.STA_SYNC_PACKNO2;
                            }
                            else
                                dlfwSta = DlfwSta.STA_ERROR;
                        }
                    }
                    break;
                case DlfwSta.STA_READ_CONFIG:
                    bret = ReadConfig(curConfig);
                    mayTry(bret, 10);
                    if (bret)
                    {
                        // Matching config skips erase and rewrite and goes straight to the data
                        // transfer.
                        if ((curConfig[0] == newConfig[0]) &&
                            (curConfig[1] == newConfig[1]))
                        {
                            UpdateSizeInfo(m_deviceId, curConfig[0], curConfig[1]);
                            m_StartAddr = m_uAPROM_Addr + m_uAPROM_Offset;
                            m_EndAddr = m_StartAddr;
                            // The image must fit after the offset: with a size of 18432 and offset
                            // 0, a 20000-byte image is rejected.
                            if (m_uAPROM_Size < m_uAPROM_Offset + len)
                            {
                                dlfwSta = DlfwSta.STA_ERROR;
                                return false;
                            }

                            dlfwSta = DlfwSta.STA_SYNC_PACKNO2;
                        }
                        else
                        {
                            dlfwSta = DlfwSta.STA_ERASE_ALL;
                        }
                    }
                    break;
                case DlfwSta.STA_ERASE_ALL:
                    bret = EraseAll();
                    mayTry(bret, 10);
                    if (bret)
                    {
                        dlfwSta = DlfwSta.STA_WRITE_CONFIG;
                    }
                    break;
                case DlfwSta.STA_WRITE_CONFIG:
                    bret = UpdateConfig(newConfig, curConfig);
                    mayTry(bret, 10);
                    if (bret)
                    {
                        // The device must echo the requested config; otherwise the download ends
                        // in STA_ERROR.
                        if ((curConfig[0] == newConfig[0]) &&
                            (curConfig[1] == newConfig[1]))
                        {
                            UpdateSizeInfo(m_deviceId, curConfig[0], curConfig[1]);
                            m_StartAddr = m_uAPROM_Addr + m_uAPROM_Offset;
                            m_EndAddr = m_StartAddr;
                            if (m_uAPROM_Size < m_uAPROM_Offset + len)
                            {
                                dlfwSta = DlfwSta.STA_ERROR;
                                return false;
                            }
                            dlfwSta = DlfwSta.STA_SYNC_PACKNO2;
                        }
                        else
                        {
                            dlfwSta = DlfwSta.STA_ERROR;
                            return false;
                        }
                    }
                    break;
                case DlfwSta.STA_SYNC_PACKNO2:
                    // An empty image skips the transfer and only starts the program.
                    if (len != 0)
                    {
                        // Resets the command index again before the chunks are sent.
                        bret = SyncPackno();
                        mayTry(bret, 10);
                        if (bret)
                        {
                            dlfwSta = DlfwSta.STA_TX_FIRST_APROM;
                        }
                    }
                    else
                    {
                        dlfwSta = DlfwSta.STA_RUN_APROM;
                    }
                    break;
                case DlfwSta.STA_TX_FIRST_APROM:
                    bret = UpdateAPROM(m_StartAddr, len,
                                       m_EndAddr, buf, ref m_wlen);
                    mayTry(bret, 10);
                    if (bret)
                    {
                        m_EndAddr = m_EndAddr + m_wlen;
                        dlfwSta = DlfwSta.STA_TX_NEXT_APROM;
                    }
                    break;
                case DlfwSta.STA_TX_NEXT_APROM:
                    // Done once the accepted byte count equals len.
                    if (len == (m_EndAddr - m_StartAddr))
                    {
                        dlfwSta = DlfwSta.STA_RUN_APROM;
                    }
                    else
                    {
                        bret = UpdateAPROM(m_StartAddr, len,
                                           m_EndAddr, buf, ref m_wlen);
                        mayTry(bret, 10);
                        if (bret)
                        {
                            m_EndAddr = m_EndAddr + m_wlen;
                            dlfwSta = DlfwSta.STA_TX_NEXT_APROM;
                        }
                        else
                        {
                            //Timeout will not to check "CurCmdIndex", 
                            //so we Resend again.
                            dlfwSta = DlfwSta.STA_TX_LAST_APROM;
                        }
                    }
                    break;
                case DlfwSta.STA_TX_LAST_APROM:
                    // A failed resend keeps this state, so the next call tries again.
                    bret = CMD_Resend();
                    mayTry(bret, 10);
                    if (bret)
                    {
                        // After a successful resend the failed chunk is sent again from the same
                        // address.
                        dlfwSta = DlfwSta.STA_TX_NEXT_APROM;
                    }
                    else
                    {
                        dlfwSta = DlfwSta.STA_TX_LAST_APROM;
                    }
                    break;
                case DlfwSta.STA_RUN_APROM:
                    // The result of RunAPROM is not checked; callers must read dlfwSta to tell
                    // completion from failure, since both return false.
                    bret = RunAPROM();
                    dlfwSta = DlfwSta.STA_OK;
                    return false;
                default:
                    // Any state without a case, including STA_INIT, STA_OK and STA_ERROR, restarts
                    // at STA_CONNECT.
                    dlfwSta = DlfwSta.STA_CONNECT;
                    break;
            }
            return ((dlfwSta == DlfwSta.STA_ERROR) ? false : true);
        }

        /// <summary>
        /// Counts consecutive failures across calls; reaching ntry sets STA_ERROR and clears the
        /// count, and any success clears it too. Example: with ntry 10, nine failures keep the
        /// state and the tenth sets STA_ERROR.
        /// </summary>
        private void mayTry(bool bret, int ntry)
        {
            if (!bret)
            {
                retry++;
                if (retry >= ntry)
                {
                    dlfwSta = DlfwSta.STA_ERROR;
                    retry = 0;
                }
            }
            else
            {
                retry = 0;
            }
        }
    }
}
