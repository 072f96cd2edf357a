/*
 * Holds the state of one exchange: a 64-bit UID, a state and transmit and receive buffers with
 * lengths.
 */
using System;

namespace Config
{
    public struct st_nfc
    {
        public UInt64 uid64;
        public enum_state sta;
        public int rxlen;
        public int txlen;
        public byte[] rxbuf;
        public byte[] txbuf;

        public bool bffm; // 失败再尝试

        public st_nfc(byte[] txbuf)
        {
            sta = 0;
            uid64 = 0;
            rxlen = 0;
            txlen = 0;

            rxbuf = new byte[512];
            // Reuses the caller's buffer when one is given; otherwise it allocates 512 bytes.
            this.txbuf = (txbuf!= null) ? txbuf: new byte[512];
            bffm = false;
        }

        /// <summary>
        /// Packs buf[offset..offset+7] big-endian; for example, bytes 01 02 … 08 give
        /// 0x0102030405060708.
        /// </summary>
        public void setUid(byte[] buf, int offset)
        {
            uid64 = buf[offset];
            for (int i = 1; i < 8; i++)
            {
                uid64 <<= 8;
                uid64 += buf[offset + i];
            }
        }

        /// <summary>
        /// Writes uid64 back into buf[0..7] with the most significant byte first, the reverse of
        /// setUid.
        /// </summary>
        public void getUid(byte[] buf)
        {
            int i;
            UInt64 e = uid64;
            for (i = 7; i > -1; i--)
            {

                buf[i] = (byte)(e & 0xff);
                e >>= 8;
            }
        }
    }
}
