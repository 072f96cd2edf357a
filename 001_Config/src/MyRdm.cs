/*
 * Builds E1.20 RDM requests, wraps buffers in delimited widget frames, and checks both layers of a
 * reply. msg2rdm advances the shared static tranNum, and checkRdm compares the reply against its
 * current value, so a reply must be checked before the next request is built. suid is likewise
 * written into each request and expected back in each reply.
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
    public class MyRdm
    {
        static byte SC_SUB_MESSAGE = 0x01;
        /// <summary>
        /// Incremented before each request is written, so the first request carries 2; being a
        /// byte, it wraps from 255 to 0.
        /// </summary>
        static byte tranNum = 0x01;

        public static ulong buid = 0xffffffffffff;
        public static ulong duid = 0xffffffffffff;
        public static ulong suid = 0x5aa7ffffffff;

        // E1.20 (RDM) command classes, parameter ids and the DMX null start code.
        public const byte DMX_START_CODE = 0x00;
        public const byte RC_DISCOVERY_COMMAND = 0x10;
        public const byte RC_GET_COMMAND = 0x20;
        public const ushort E120_DISC_UNIQUE_BRANCH = 0x0001;
        public const ushort E120_DISC_MUTE = 0x0002;
        public const ushort E120_DISC_UN_MUTE = 0x0003;
        public const ushort E120_DEVICE_INFO = 0x0060;
        public const ushort E120_SOFTWARE_VERSION_LABEL = 0x00C0;

        /// <summary>
        /// Frame size for an RDM packet with len data bytes: 26 packet bytes plus 7 framing bytes,
        /// so len 0 gives 33.
        /// </summary>
        public static int getWidgetLen(int len)
        {
            int index = 0;
            index = len + 33;
            return index;
        }

        /// <summary>
        /// 24 header bytes plus the 2-byte checksum.
        /// </summary>
        public static int getRdmLen(int len)
        {
            int index = 0;
            index = len + 26;
            return index;
        }

        /// <summary>
        /// Writes the request into rbuf from index 0 and returns its size, which equals
        /// getRdmLen(len). The data is len bytes of abuf taken from offset, and the checksum
        /// follows it. The destination UID comes from the duid parameter, not the static field.
        /// </summary>
        public static int msg2rdm(byte cc, UInt16 pid, UInt64 duid, byte[] rbuf, byte[] abuf,int offset, int len)
        {
            int index = 0;

            rbuf[index++] = 0xcc;
            rbuf[index++] = SC_SUB_MESSAGE;

            // The length byte excludes the checksum, so len 0 gives 24, which is also the number
            // of bytes the checksum covers.
            int rlen = getRdmLen(len) - 2;
            rbuf[index++] = (byte)(rlen);
            index = MyUtil.val2buf(rbuf, index, 6, duid);
            index = MyUtil.val2buf(rbuf, index, 6, suid);
            rbuf[index++] = ++tranNum;
            rbuf[index++] = 0x01;
            rbuf[index++] = 0x00;
            index = MyUtil.val2buf(rbuf, index,2,0);
            rbuf[index++] = cc;
            UInt32 ptmp = pid;
            index = MyUtil.val2buf(rbuf, index, 2, ptmp);
            rbuf[index++] = (byte)len;
            index = MyUtil.buf2buf(rbuf,index,abuf,offset, len);
            UInt32 crc = MyUtil.getCRC16(rbuf,0, rlen);
            index = MyUtil.val2buf(rbuf, index,2,crc);
            return index;
        }

        /// <summary>
        /// Returns 5 when len is 0 and len plus 7 otherwise, because the payload checksum is
        /// written only when there is a payload.
        /// </summary>
        public static int msg2widget(LABEL_MSG label, byte[] wbuf, byte[] rbuf,int offset, int len)
        {
            int index = 0;

            wbuf[index++] = 0x7e;
            wbuf[index++] = (byte)label;
            index = MyUtil.val2buf(wbuf, index, 2, (UInt32)len);
            index = MyUtil.buf2buf(wbuf, index, rbuf,offset, len);
            if (len > 0)
            {
                UInt32 crc = MyUtil.getCRC16(wbuf, 4, len);
                index = MyUtil.val2buf(wbuf, index, 2, crc);
            }
            wbuf[index++] = 0xe7;

            return index;
        }

        /// <summary>
        /// Sets label through ref before the size and checksum tests run. An ASCII request or an
        /// empty payload skips those tests and only needs the end delimiter after the payload.
        /// </summary>
        public static bool checkWidget(ref LABEL_MSG label, byte[] buf, int offset, int len)
        {
            bool flag;
            UInt32 len2, crc, crc2;
            int index = offset;

            flag = len > 0;if(flag == false) return flag;

            flag = buf[index++] == 0x7e;if (flag == false) return flag;

            label = (LABEL_MSG)buf[index++];
            index = MyUtil.buf2val(buf, index, 2, out len2);
            if (label != LABEL_MSG.LABEL_ASCII_REQ && len2 != 0)
            {
                flag = len == len2 + 7; if (flag == false) return flag;
                crc= MyUtil.getCRC16(buf, index, (int)len2);
                index += (int)len2;
                index = MyUtil.buf2val(buf, index, 2, out crc2);
                flag = crc2 == crc; if (flag == false) return flag;
            }
            else
            {
                index += (int)len2;
            }
            flag = buf[index] == 0xe7; if (flag == false) return flag;

            return flag;
        }

        /// <summary>
        /// Accepts only the reply to the latest msg2rdm request: the UIDs swapped, the same
        /// transaction number, response type 0x00, command class cc + 1 (a GET of 0x20 is answered
        /// by 0x21), and a matching checksum. A reply with 19 data bytes has rlen 43, so len must
        /// be 45.
        /// </summary>
        public static bool checkRdm(byte cc, UInt16 pid, UInt64 duid, byte[] buf, int offset, int len)
        {
            bool flag;
            UInt32 pid2, crc, crc2;
            int index = offset;

            flag = len > 0; if (flag == false) return flag;

            flag = buf[index++] == 0xcc; if (flag == false) return flag;
            flag = buf[index++] == SC_SUB_MESSAGE; if (flag == false) return flag;

            int rlen = buf[index++];
            flag = rlen == len - 2; if (flag == false) return flag;

            UInt64 suid2,duid2;
            index = MyUtil.buf2val(buf, index, 6, out suid2);
            flag = suid2 == suid; if (flag == false) return flag;

            index = MyUtil.buf2val(buf, index, 6, out duid2);
            flag = duid2 == duid; if (flag == false) return flag;

            flag = buf[index++] == tranNum; if (flag == false) return flag;
            flag = buf[index++] == 0x00; if (flag == false) return flag;

            // Skips the message count and sub-device bytes.
            index = offset + 20;
            flag = buf[index++] == (cc + 1); if (flag == false) return flag;
            index = MyUtil.buf2val(buf, index, 2, out pid2);
            flag = pid2 == pid; if (flag == false) return flag;

            int len2 = buf[index++];
            flag = rlen + 2 == getRdmLen(len2); if (flag == false) return flag;
            index = offset + rlen;

            index = MyUtil.buf2val(buf, index, 2, out crc2);
            crc = MyUtil.getCRC16(buf,offset, rlen);
            flag = crc == crc2; if (flag == false) return flag;
           
            return flag;
        }
    }




}
