/*
 * Drives an NFC reader on one port and exchanges command frames with tags through their block
 * memory. A one-second timer runs timer_tick, which tracks whether the reader is present, reads
 * every tag in the field into lnfc through read(), and sets bFindDrv once a tag answers. Callers
 * then use txCmd and rdCmd. These re-read the tags and, depending on each tag's bffm flag, either
 * write the frame to the tag and read its reply, or patch frames inside the tag's memory image.
 * Frames start with 0x3a and span byte 3 plus 7 bytes, and reader calls are serialised by spinning
 * on bOperatingSerial. A separate path (getNewFW, then initDlfw, then dlfw) downloads reader
 * firmware and flashes it over a serial port.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using OBID.RunTime.SerialCom;
using System.Threading;
using System.Resources;
using System.Diagnostics;

namespace Config
{
	public class PortNfc : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set while a call into iNfc is in progress; readBlocks, writeBlocks and read spin on it
		/// before their reader call and clear it afterwards.
		/// </summary>
		private bool bOperatingSerial = false;
		public bool IsOpen = false;
		public string portName;
		private MyCmd iCmd;
		public string msg = "";
		/// <summary>
		/// Incremented once per setText call, alongside the text appended to msg.
		/// </summary>
		public int bmsg = 0;
		private bool bdebug = false;
		/// <summary>
		/// When true, timer_tick looks for a tag; it is cleared once a tag is accepted and set
		/// again by OpenDev.
		/// </summary>
		public bool bReqFindDrv = true;
		public string uid = "";
		public bool bFindDev = false;
		public bool bFindDrv = false;
		public bool bFormfind = false;
		public bool bcmdRun = false;
		public bool bAutoSet = false;
		private ResourceManager MfRs;
		private Parts ipart;
		/// <summary>
		/// Tags listed by the latest read() that reported any; getUid, getCmd, setCmd and
		/// UpdateRdRatioCmdAck only look at index 0.
		/// </summary>
		private System.Collections.ArrayList lnfc;
		/// <summary>
		/// Holds frames stored by wrBuf in its txbuf, with txlen as their total length; read()
		/// builds each tag entry from nfcb.txbuf.
		/// </summary>
		private st_nfc nfcb;
		public enum_state sta_setAll;
		private MyNFC iNfc;
		public string dstr;
		/// <summary>
		/// send_cmd is the pending command, 0 for none; read_time_out and read_time_count are the
		/// limit and counter used by checkCmdTimeout.
		/// </summary>
		public int send_cmd, read_time_out, read_time_count;
		public bool biready;
		public int portNo;
		public int sta_wntag;
		/// <summary>
		/// UID of the first tag last seen by isNewNtag, empty when no tag was present.
		/// </summary>
		public string lastUid;
		public byte nVerDrv;
		public uint nDrvXh;
		public string comstr;
		private MyDlfw idlfw;
		public byte[] buf { get; set; }
		/// <summary>
		/// Two words taken from the firmware trailer by getNewFW and passed to MyDlfw by initDlfw.
		/// </summary>
		public uint[] newConfig;
		public int ver { get; set; }
		public string md5 { get; set; }
		public string ver_boot { get; set; }
		public int nver_boot { get; set; }
		public int fwlen { get; set; }
		public string hwid { get; set; }

		/// <summary>
		/// Builds the MyNFC wrapper that all reader calls go through, plus the empty frame store
		/// nfcb and tag list lnfc; timer1 stays disabled until StartScan or OpenDev.
		/// </summary>
		public PortNfc(MyCmd iCmd, ResourceManager MfRs, Parts ipart, bool bdebug, string dstr, bool bReqFindDrv)
		{
			InitializeComponent();
			this.MfRs = MfRs;
			this.ipart = ipart;
			this.iCmd = iCmd;
			this.bdebug = bdebug;
			this.dstr = dstr;

			iNfc = new MyNFC(iCmd, dstr, bdebug, ipart);

			nfcb = new st_nfc(null);

			lnfc = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Records the port number and name, scans through iNfc and turns on timer1 so timer_tick
		/// starts polling; bFindDrv is cleared so a tag must be found again. The result is false
		/// when iNfc is null.
		/// </summary>
		public bool StartScan(int n, string dstr)
		{
			bool bret = false;
			this.portNo = n;
			this.portName = MyStr.nfcPortKey + n;
			if (null != iNfc)
			{
				bret = iNfc.StartScan(n, dstr);
				// nfc2Dlfw tests the dstr field given to the constructor and stores this argument
				// in comstr.
				nfc2Dlfw(dstr);
			}
			bFindDev = bret;
			timer1.Enabled = true;
			bFindDrv = false;

			return bFindDev;
		}

		/// <summary>
		/// name only sets portName; the open itself goes through iNfc. Setting bReqFindDrv re-arms
		/// the tag search in timer_tick.
		/// </summary>
		public bool OpenDev(string name)
		{
			if (null != iNfc)
			{
				portName = name;
				IsOpen = iNfc.OpenDev();
				bReqFindDrv = true;
				timer1.Enabled = true;
			}

			return IsOpen;
		}
		
		/// <summary>
		/// CloseDev and CloseObj stop timer1 and reset the same flags; they differ only in which
		/// iNfc method they call.
		/// </summary>
		public void CloseDev()
		{
			if (null != iNfc)
			{
				timer1.Enabled = false;
				iNfc.CloseDev();
				IsOpen = false;
				bFindDev = false;
				bFindDrv = false;
			}
			bFormfind = false;
		}

		public void CloseObj()
		{
			if (null != iNfc)
			{
				timer1.Enabled = false;
				iNfc.CloseObj();
				IsOpen = false;
				bFindDev = false;
				bFindDrv = false;
			}
			bFormfind = false;
		}

		/// <summary>
		/// Formats the first tag's 64-bit UID as 16 uppercase hex digits and caches it in uid, e.g.
		/// uid64 0x1A2B gives "0000000000001A2B". With no tags the cached value, possibly empty, is
		/// returned.
		/// </summary>
		public string getUid()
		{
			string suid = "";
			if (lnfc.Count > 0)
			{
				st_nfc ti = (st_nfc)(lnfc[0]);
				suid = string.Format("{0:X16}", ti.uid64);
				if (!suid.Equals(uid))
				{
					uid = suid;
				}
			}
			else
			{
				suid = uid;
			}
			return suid;
		}

		/// <summary>
		/// True only when the first tag's UID differs from lastUid, so a tag left in the field is
		/// reported once; an empty list resets lastUid so that tag counts as new when it returns.
		/// </summary>
		public bool isNewNtag()
		{
			bool bNew = false;
			string suid = "";

			if (lnfc.Count > 0)
			{
				st_nfc ti = (st_nfc)(lnfc[0]);
				suid = string.Format("{0:X16}", ti.uid64);
				if (!suid.Equals(lastUid))
				{
					lastUid = suid;
					bNew = true;
				}
			}
			else
			{
				lastUid = suid;
			}
			return bNew;
		}

		private void setText(string str)
		{
			msg += str;
			bmsg++;
		}

		/// <summary>
		/// Prefixes the message with the part name, local time and port name, and ends it with a
		/// newline.
		/// </summary>
		private string getMsg(string msg)
		{
			string str = ipart.pname + " " + DateTime.Now.ToLocalTime().ToString() + " " + portName + " : " + msg + "\n";

			return str;
		}

		/// <summary>
		/// Returns 0 when result.flag is 0, otherwise errType clamped so values above 4 become 5.
		/// In debug mode it also logs the text for istr followed by the text for key "nfc_ec" plus
		/// two hex digits, e.g. "nfc_ec05".
		/// </summary>
		private int getErrCode(string istr, HFREADER_OPRESULT result)
		{
			int Err_Code = 0;
			if (result.flag != 0)
			{
				Err_Code = (int)result.errType;
				Err_Code = Err_Code > 4 ? 5 : Err_Code;
			}
			if (bdebug)
			{
				string str = "nfc_ec" + string.Format("{0:X2}", Err_Code);
				setText(getMsg(MfRs.GetString(istr) + MfRs.GetString(str)));
			}
			return Err_Code;
		}

		/// <summary>
		/// Reads blockNum blocks from blockAddr of the tag with nfc's UID into rxbuf at offset.
		/// Returns the bytes copied, or 0 when the reader is not ready, the call fails or the tag
		/// reports an error; errCode is only updated when the reader call returns a positive value.
		/// </summary>
		private int readBlocks(st_nfc nfc, uint blockAddr, uint blockNum, byte[] rxbuf, int offset, ref int errCode, byte cmd2)
		{
			System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
			sw.Start();

			int i;
			int datalen = 0;

			byte[] uid = new byte[8];
			ISO15693_BLOCKPARAM blockInfo = new ISO15693_BLOCKPARAM();
			// 128 bytes is the most one call carries: 32 four-byte blocks, the largest chunk
			// readnfc asks for.
			blockInfo.block = new byte[128];
			byte[] iso15693para = new byte[4096];
			byte[] iuid2 = new byte[4096];

			nfc.getUid(uid);
			blockInfo.addr = blockAddr;
			blockInfo.num = blockNum;
			// Waits until no other reader call holds bOperatingSerial.
			do
			{
			} while (bOperatingSerial);

			bOperatingSerial = true;
			int ret = 0;
			if (idevIsReady())
			{
				ret = iNfc.ReadBlock(uid, ref blockInfo, portNo, cmd2);
			}

			bOperatingSerial = false;
			if (ret > 0)
			{
				errCode = getErrCode("nfc_rd", blockInfo.result);
				if (errCode == 0)
				{
					// Copies the requested blocks, 4 bytes each with cmd2 3 and one byte otherwise.
					datalen = (int)(blockInfo.num * getblocksize(cmd2));
					for (i = 0; i < datalen; i++)
					{
						rxbuf[i + offset] = blockInfo.block[i];
					}
				}
			}

			sw.Stop();
			return datalen;
		}
		/// <summary>
		/// Refreshes bFindDev from iNfc; when iNfc is null the previous bFindDev value is returned.
		/// </summary>
		private bool idevIsReady()
		{
			if (null != iNfc)
			{
				bFindDev = iNfc.getbfindDev();
			}
			return bFindDev;
		}

		/// <summary>
		/// cmd2 3 uses 4-byte blocks; any other value, 4 in this class, uses 1-byte blocks.
		/// </summary>
		private uint getblocksize(byte cmd2)
		{
			return (uint)((cmd2 == 3) ? 4 : 1);
		}
		/// <summary>
		/// Copies blockNum blocks from txbuf at offset into the request and writes them at
		/// blockAddr. Returns the byte count on success; errCode becomes 1 when the reader is not
		/// ready or the call fails, otherwise the tag's clamped error code.
		/// </summary>
		private int writeBlocks(st_nfc nfc, uint blockAddr, uint blockNum, byte[] txbuf, int offset, ref int errCode, byte cmd2)
		{
			int writedatalen = 0;
			int i;
			int datalen = 0;

			byte[] uid = new byte[8];
			ISO15693_BLOCKPARAM blockInfo = new ISO15693_BLOCKPARAM();
			blockInfo.block = new byte[128];
			nfc.getUid(uid);
			blockInfo.addr = blockAddr;
			blockInfo.num = blockNum;

			// At most 128 bytes fit; writenfc and writenfcrb keep chunks to 32 four-byte or 128
			// one-byte blocks.
			writedatalen = (int)(blockInfo.num * getblocksize(cmd2));

			for (i = 0; i < writedatalen; i++)
			{
				blockInfo.block[i] = txbuf[i + offset];
			}

			do
			{
			} while (bOperatingSerial);

			bOperatingSerial = true;
			int ret = 0;
			if(idevIsReady())
			{
				ret = iNfc.WriteBlock(uid, ref blockInfo, portNo, cmd2);
			}
			
			bOperatingSerial = false;
			if (ret > 0)
			{
				errCode = getErrCode("nfc_wr", blockInfo.result);
			}
			else
			{
				errCode = 1;
			}
			return errCode == 0 ? writedatalen : 0;
		}

		/// <summary>
		/// Reads reqLen bytes from reqAddr into nfc.rxbuf, adds each chunk's length to nfc.rxlen
		/// and returns the running nfc.rxlen. Data lands at Addr times the block size, so the
		/// buffer mirrors tag addresses. A chunk that reads nothing ends the loop, keeping what was
		/// read so far.
		/// </summary>
		private int readnfc(ref st_nfc nfc, uint reqAddr, int reqLen, byte cmd2)
		{
			int rlt = 0;
			uint Addr = reqAddr;
			int Len = reqLen;
			int bak;
			uint blocksize;
			byte[] rxbuf;
			uint rLen;
			int offset = 0;

			rxbuf = nfc.rxbuf;
			blocksize = getblocksize(cmd2);
			if (blocksize > 1)
			{
				// The byte length becomes a block count, rounded up: 0x120 = 288 bytes in 4-byte
				// blocks gives 72 blocks, read as 32, 32 and 8.
				Len = (Len % blocksize != 0) ? (int)(Len / blocksize + 1) : (int)(Len / blocksize);
			}
			while (Len > 0)
			{
				rLen = (Len > 32) ? (uint)32 : (uint)Len;

				offset = (int)(Addr * blocksize);
				bak = readBlocks(nfc, Addr, rLen, rxbuf, offset, ref rlt, cmd2);

				if (0 == bak)
				{
					break;
				}
				Addr += rLen;
				Len -= (int)rLen;
				nfc.rxlen = nfc.rxlen + bak;
			}

			return nfc.rxlen;
		}

		/// <summary>
		/// Asks the reader for all UIDs in the field. When at least one is reported, lnfc is
		/// rebuilt: each UID, 8 bytes at n*8, gets an entry, GetFFM sets its bffm flag, and
		/// non-bffm tags have their memory read at once. Returns the tag count; if the reader is
		/// not ready or reports no tags, lnfc is left as it was and 0 is returned.
		/// </summary>
		private int read()
		{
			int datalen = 0;
			int Err_Code = 0;
			ISO15693_UIDPARAM iso15693_item;
			iso15693_item = new ISO15693_UIDPARAM();
			iso15693_item.uid = new byte[200];
			do
			{
			} while (bOperatingSerial);

			bOperatingSerial = true;
			int ret = 0;
			if(idevIsReady())
			{
				ret = iNfc.GetUid(ref iso15693_item, portNo);
			}
			
			bOperatingSerial = false;
			if (ret > 0)
			{
				if (iso15693_item.num != 0)
				{
					Err_Code = getErrCode("nfc_uid", iso15693_item.result);
					int n = 0;
					lnfc.Clear();
					for (n = 0; n < iso15693_item.num; n++)
					{
						st_nfc inf = new st_nfc(nfcb.txbuf);
						inf.setUid(iso15693_item.uid, n * 8);
						if(idevIsReady())
						{
							iNfc.GetFFM(ref inf, portNo);
						}
						
						if (!inf.bffm)
						{
							readnfcR(ref datalen, ref inf);
						}
						lnfc.Add(inf);
					}
					return lnfc.Count;
				}
			}
			return 0;
		}

		/// <summary>
		/// Tries readnfc up to three times, 100 ms apart, stopping at the first positive length,
		/// which is returned through rlt. bffm tags are read as 0x100 one-byte blocks with cmd2 4,
		/// others as 0x120 bytes in 4-byte blocks with cmd2 3.
		/// </summary>
		private void readnfcR(ref int rlt, ref st_nfc nfc)
		{
			//读多次
			int readnfcCount = 3;
			byte cmd2;
			uint Addr;
			int Len;

			if (nfc.bffm)
			{
				cmd2 = 4;
				Addr = 0;
				Len = 0x100;
			}
			else
			{
				cmd2 = 3;
				Addr = 0x00;
				Len = 0x120;
			}

			do
			{
				rlt = readnfc(ref nfc, Addr, Len, cmd2);
				if (rlt > 0)
				{
					break;
				}
				Thread.Sleep(100);
				readnfcCount--;
			} while (readnfcCount > 0);
		}


		/// <summary>
		/// Writes nfc.txbuf to the tag in retried chunks and returns nfc.txlen, or 0 if a chunk
		/// ends with an error code.
		/// </summary>
		private int writenfc(st_nfc nfc)
		{
			int errCode = 0;
			uint Addr, rLen;
			byte[] rxbuf;
			int offset = 0;
			int Len = nfc.txlen;
			byte cmd2;
			uint fr;
			int blocksize;

			if (nfc.bffm)
			{
				cmd2 = 4;
				fr = 128;
				blocksize = 1;
				Addr = 0;
				rxbuf = nfc.txbuf;
			}
			else
			{
				cmd2 = 3;
				fr = 32;
				blocksize = 4;
				// Non-bffm tags take the frames at block 0x48, byte 288, just after the 288 bytes
				// readnfcR reads from block 0. Example: txlen 10 gives 3 blocks, 0x48 to 0x4A, in
				// one chunk.
				Addr = 0x48;
				rxbuf = nfc.txbuf;
				Len = (Len % blocksize != 0) ? (Len / blocksize + 1) : (Len / blocksize);
			}

			while (Len > 0)
			{
				//写数据
				rLen = (Len > fr) ? fr : (uint)Len;

				int bak = writeBlockR(ref nfc, ref errCode, Addr, rLen, rxbuf, offset, cmd2);
				if (0 == bak || errCode != 0)
				{
					break;
				}

				Addr += rLen;
				Len -= (int)rLen;
				offset += (int)rLen * blocksize;
			}
			return (errCode != 0) ? 0 : nfc.txlen;
		}


		/// <summary>
		/// Writes the tag's memory image nfc.rxbuf back from block 0 in 4-byte blocks, up to 32 per
		/// chunk, and returns nfc.rxlen, or 0 on error. bffm tags are not written and give 0.
		/// </summary>
		private int writenfcrb(st_nfc nfc)
		{
			int errCode = 0;
			uint Addr, rLen;
			byte[] rxbuf;
			int offset = 0;
			int Len = nfc.rxlen;
			byte cmd2;
			uint fr;
			int blocksize;

			if (nfc.bffm)
			{
				return 0;
			}
			else
			{
				cmd2 = 3;
				fr = 32;
				blocksize = 4;
				Addr = 0x0;
				rxbuf = nfc.rxbuf;
				Len = (Len % blocksize != 0) ? (Len / blocksize + 1) : (Len / blocksize);
			}

			while (Len > 0)
			{
				//写数据
				rLen = (Len > fr) ? fr : (uint)Len;

				int bak = writeBlockR(ref nfc, ref errCode, Addr, rLen, rxbuf, offset, cmd2);
				if (0 == bak || errCode != 0)
				{
					break;
				}

				Addr += rLen;
				Len -= (int)rLen;
				offset += (int)rLen * blocksize;
			}
			return (errCode != 0) ? 0 : nfc.rxlen;
		}

		/// <summary>
		/// Calls writeBlocks up to three times, 100 ms apart, until it returns a positive length
		/// with errCode 0; the caller sees the last attempt's length and errCode.
		/// </summary>
		private int writeBlockR(ref st_nfc nfc, ref int errCode, uint blockAddr, uint blockNum, byte[] txbuf, int offset, byte cmd2)
		{
			int bak;
			int WriteBlockCount = 3;
			do
			{
				bak = writeBlocks(nfc, blockAddr, blockNum, txbuf, offset, ref errCode, cmd2);
				if (0 < bak && 0 == errCode)
				{
					break;
				}
				Thread.Sleep(100);
				WriteBlockCount--;
			} while (WriteBlockCount > 0);
			return bak;
		}


		/// <summary>
		/// Refreshes lnfc through read(), then copies the A3 01 frame from the first tag's memory
		/// image into rxbuf. Returns that frame's length, or 0 with no tags or no such frame.
		/// </summary>
		private int ReadNfcAck(byte[] rxbuf, int offset, int reqlen)
		{
			int len = 0;
			len = read();
			if (len == 0)
			{
				return 0;
			}

			int len1 = getCmd(rxbuf, 0xA3, 0x01);
			return len1;
		}


		//写到缓存中，读出发送时统一发送
		private int wrBuf(byte[] buf, int offset, int len)
		{
			// A frame whose cmd1 and cmd2 match one already in nfcb.txbuf overwrites it in place;
			// otherwise it is appended at nfcb.txlen. Returns len, or 0 if the frame would end
			// past byte 224. Example: txlen 20, no match, len 10 writes bytes 20 to 29 and raises
			// txlen to 30.
			int i, datalen;
			byte[] rxbuf = nfcb.txbuf;
			int roffset = 0;

			datalen = findstart(nfcb, buf, offset);

			//is overflow
			if (datalen + len > 224)
			{
				return 0;
			}

			for (i = 0; i < len; i++)
			{
				// Bytes past the end of nfcb.txbuf are dropped while len is still returned.
				if (datalen < rxbuf.Length)
				{
					rxbuf[datalen] = buf[offset + i];
					datalen++;
				}
			}
			datalen -= roffset;
			// txlen only grows, so overwriting an existing frame keeps the stored length.
			if (datalen > nfcb.txlen)
			{
				nfcb.txlen = (int)datalen;
			}
			return len;
		}

		/// <summary>
		/// Walks frames in nfc.txbuf from 0, each taking its byte 3 plus 7 bytes, and returns the
		/// start of the first whose bytes 1 and 2 equal those of the frame in ibuf at offset. An
		/// overrunning frame, one failing iCmd.checkFrame, or no match gives nfc.txlen, meaning
		/// append.
		/// </summary>
		private int findstart(st_nfc nfc, byte[] ibuf, int offset)
		{
			byte[] ibuf1 = nfc.txbuf;
			byte cmd1 = ibuf[offset + 1];
			byte cmd2 = ibuf[offset + 2];

			int roffset = 0;
			//从当前开始处找帧
			int len = nfc.txlen + roffset;

			int k = roffset;
			while (k < len)
			{
				int bak = ibuf1[k + 3] + 7;
				if ((k + bak) > len)
				{
					break;
				}

				if (!iCmd.checkFrame(ibuf1, k, bak))
				{
					break;
				}

				if (ibuf1[k + 1] == cmd1 && ibuf1[k + 2] == cmd2)
				{
					return k;
				}
				k += bak;
			}
			return (int)(nfc.txlen + roffset);
		}

		//从nfc中取得指令
		//设置命令的设置指令
		private int setCmd(byte[] txbuf, int offset, int txlen, byte cmd1, byte cmd2)
		{
			// Puts a frame into the first tag's memory image: scanning from each 0x3a byte, a
			// complete frame with matching cmd1 and cmd2 is overwritten in place without changing
			// rxlen. With no match the frame goes after the last complete frame, capped at 288
			// bytes, and rxlen moves to its end. Example: frames of 12 and 9 bytes, txlen 10,
			// gives bytes 21 to 30 and rxlen 31.
			st_nfc nfc;
			int i, j, len;
			int txlen1 = 0;

			if (lnfc.Count == 0)
			{
				return 0;
			}

			nfc = (st_nfc)lnfc[0];

			byte[] rxbuf = nfc.rxbuf;

			for (i = 0; i < (int)(nfc.rxlen); )
			{
				if (rxbuf[i] != 0x3a)
				{
					i++;
					continue;
				}

				len = rxbuf[i + 3] + 7;
				if ((i + len) > nfc.rxlen)
				{
					break;
				}

				if (rxbuf[i + 1] == cmd1 && rxbuf[i + 2] == cmd2)
				{
					for (j = 0; j < txlen; j++)
					{
						rxbuf[i++] = txbuf[j + offset];
					}

					return txlen;
				}
				i += len;
				txlen1 = i;
			}

			if (txlen1 + txlen > 288)
			{
				return 0;
			}

			for (j = 0; j < txlen; j++)
			{
				rxbuf[txlen1++] = txbuf[j + offset];
			}
			nfc.rxlen = txlen1;
			return txlen;
		}


		//查询寄存器功能(卡片无源)
		public int UpdateRdRatioCmdAck(byte[] txbuf, int offset, int txlen)
		{
			// Merges the frame into the first tag's memory image with setCmd under A3 01, then
			// writes the whole image back from block 0. Returns the bytes written, or 0 if the
			// merge or write fails; bffm tags also give 0.
			int retlen;

			if (lnfc.Count == 0)
			{
				return 0;
			}

			retlen = setCmd(txbuf, offset, txlen, 0xA3, 0x01);
			if (retlen != txlen)
			{
				return 0;
			}
			st_nfc nfc = (st_nfc)lnfc[0];
			retlen = writenfcrb(nfc);
			return retlen;
		}

		private int getCmd(byte[] rxbuf, byte cmd1, byte cmd2)
		{
			// Copies the first frame that starts with 0x3a, passes iCmd.checkFrame and carries
			// cmd1 and cmd2 from the first tag's memory image into rxbuf, returning its length or
			// 0. A frame failing the check is passed one byte at a time, so scanning can pick up a
			// later 0x3a.
			st_nfc nfc;
			int i, j, r, len;
			if (lnfc.Count == 0)
			{
				return 0;
			}
			nfc = (st_nfc)lnfc[0];

			byte[] ibuf = nfc.rxbuf;

			for (i = 0; i < (int)(nfc.rxlen); )
			{
				if (ibuf[i] != 0x3a)
				{
					i++;
					continue;
				}

				len = ibuf[i + 3] + 7;
				if ((i + len) > nfc.rxlen)
				{
					break;
				}

				//check command frame and find the command frame
				if (!iCmd.checkFrame(ibuf, i, len))
				{
					i++;
					continue;
				}

				if (ibuf[i + 1] == cmd1 && ibuf[i + 2] == cmd2)
				{
					for (j = 0; j < len; j++)
					{
						rxbuf[j] = ibuf[i++];
					}
					return len;
				}
				i += len;
			}
			return 0;
		}

		/// <summary>
		/// Re-reads the tags and takes the first reply found. For bffm tags the command is written,
		/// the tag memory read back and the whole image copied to rxbuf. For other tags the A3
		/// frame with txbuf's cmd2 is looked up through getCmd, which always searches the first
		/// tag. Exceptions go to debug output and the current rlt is returned.
		/// </summary>
		public int rdCmd(byte[] txbuf, int offset, int txlen, byte[] rxbuf)
		{
			int bak, rlt = 0;
			int cmd;
			int i;
			try
			{
				read();
				for (i = 0; i < lnfc.Count; i++)
				{
					st_nfc inf = (st_nfc)lnfc[i];
					if (inf.bffm)
					{
						//将命令保存到txbuf
						inf.txlen = (int)txlen;
						MyUtil.buf2buf(inf.txbuf, 0, txbuf, offset, txlen);

						//write and read again
						cmd = writenfc(inf);
						if (cmd == inf.txlen)
						{
							inf.sta = enum_state.sta_wrok;
							readnfcR(ref cmd, ref inf);
							if (cmd > 0)
							{
								MyUtil.buf2buf(rxbuf, 0, inf.rxbuf, 0, inf.rxlen);
								rlt = inf.rxlen;
								break;
							}
						}
						else
						{
							//失败写入状态
							inf.sta = enum_state.sta_wrnok;
						}
					}
					else
					{
						byte cmd1, cmd2;
						cmd1 = 0xA3;
						cmd2 = txbuf[2 + offset];
						rlt = getCmd(rxbuf, cmd1, cmd2);
						if (rlt > 0)
						{
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.Write(ex.Message);
			}

			return rlt;
		}

		/// <summary>
		/// Re-reads the tags and sends the frame in buf to each, returning how many accepted it.
		/// bffm tags get it written directly. For other tags an A3 01 frame first writes data at
		/// block 0x48, then is merged into the tag's memory at block 0; any other frame is only
		/// stored with wrBuf and counted on success.
		/// </summary>
		public int txCmd(byte[] buf, int offset, int len)
		{
			int bak, total = 0;
			byte cmd1;
			byte cmd2;
			int i;
			try
			{
				cmd1 = buf[offset + 1];
				cmd2 = buf[offset + 2];
				read();
				for (i = 0; i < lnfc.Count; i++)
				{
					st_nfc inf = (st_nfc)lnfc[i];
					if (inf.bffm)
					{
						//将命令保存到txbuf
						inf.txlen = (int)len;
						MyUtil.buf2buf(inf.txbuf, 0, buf, offset, len);
						//write and read again
						bak = writenfc(inf);
						if (bak == inf.txlen)
						{
							inf.sta = enum_state.sta_wrok;
							total++;
						}
						else
						{
							//失败写入状态
							inf.sta = enum_state.sta_wrnok;
						}
					}
					else
					{
						if (cmd1 == 0xA3 && cmd2 == 0x01)
						{
							getUid();
							// The write length is the stored frame length in nfcb.txlen.
							inf.txlen = nfcb.txlen;
							bak = writenfc(inf);
							if (bak == inf.txlen)
							{
								//write data to the label
								bak = UpdateRdRatioCmdAck(buf, offset, len);
								if (bak < len)
								{
									//display res: failed
									//失败写入状态
									inf.sta = enum_state.sta_wrnok;
									// In auto-set mode each handled tag is dropped from lnfc,
									// whether it succeeded or not.
									if (bAutoSet)
									{
										// i steps back so the next tag is not skipped.
										lnfc.RemoveAt(i--);
									}
								}
								else
								{
									//display res: OK
									inf.sta = enum_state.sta_wrok;
									if (bAutoSet)
									{
										lnfc.RemoveAt(i--);
									}
									total++;
								}
							}
							else
							{
								inf.sta = enum_state.sta_wrnok;
								if (bAutoSet)
								{
									lnfc.RemoveAt(i--);
								}
							}
						}
						else
						{
							bak = wrBuf(buf, offset, len);
							if (bak == len)
							{
								total++;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.Write(ex.Message);
			}
			return total;
		}

		/// <summary>
		/// True when iNfc is null or the reader reports not ready.
		/// </summary>
		private bool devIsNotReady()
		{
			bool bret = false;
			if (null != iNfc)
			{
				bret |= idevIsReady();
			}
			return !bret;
		}

		/// <summary>
		/// Public tick for callers that drive polling themselves: advances iNfc's own tick, then
		/// runs the same logic as timer1.
		/// </summary>
		public void timer_ticks()
		{
			if (null != iNfc)
			{
				iNfc.timer_tick();
			}
			timer_tick();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			timer_tick();
		}

		/// <summary>
		/// Reports reader arrival or loss. While bReqFindDrv and bFindDev are both set, it looks
		/// for a tag that answers. An accepted tag sets bFindDrv and clears bReqFindDrv, so tag
		/// polling pauses until OpenDev re-arms it.
		/// </summary>
		private void timer_tick()
		{
			try
			{
				check_reader(bFindDev);

				//请求找 nfc前
				if (!bReqFindDrv || !bFindDev)
				{
					return;
				}

				//有nfc							
				if (Check_Nfc())
				{
					//增加NTAG自动配置
					if (isNewNtag() || !bAutoSet)
					{
						bFindDrv = true;
						bReqFindDrv = false;
					}
					else
					{
						lnfc.Clear();
						System.Threading.Thread.Sleep(1000);
					}
				}
				else
				{
					// Clearing lastUid lets a removed tag be accepted again when it comes back.
					lastUid = "";
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.Write(ex.Message);
			}
		}

		/// <summary>
		/// In both branches biready ends up equal to idevIsReady(). A message is appended only on a
		/// change: nfcIn, plus reader details in debug mode, when the reader appears, and nfcOut
		/// when it goes.
		/// </summary>
		private void check_reader(bool bfind)
		{
			if (bfind)
			{
				if (!idevIsReady())
				{
					if (biready)
					{
						biready = false;
						setText(getMsg(MfRs.GetString(MyStr.nfcOut)));
					}
				}
				else
				{
					if (!biready)
					{
						biready = true;
						setText(getMsg(MfRs.GetString(MyStr.nfcIn)) + getsReader() + "\n");
					}
				}
			}
			else
			{
				if (idevIsReady())
				{
					if (!biready)
					{
						biready = true;
						setText(getMsg(MfRs.GetString(MyStr.nfcIn)) + getsReader() + "\n");
					}
				}
				else
				{
					if (biready)
					{
						biready = false;
						setText(getMsg(MfRs.GetString(MyStr.nfcOut)));
					}
				}
			}
		}

		private string getsReader()
		{
			string dstr = "";
			if (iNfc != null && bdebug)
			{
				dstr = iNfc.getsReader();
			}
			return dstr;
		}

		private bool Check_Nfc()
		{
			bool bRun = false;
			int len;
			// The 288-byte buffer matches the largest tag image readnfcR reads.
			byte[] rebuf = new byte[288];

			bRun = check_nfc_ack(rebuf, out len);

			return bRun;
		}

		/// <summary>
		/// Succeeds when the reader is ready and the first tag holds a frame longer than 7 bytes
		/// starting 0x3a A3 01. With no command running, that frame goes through iCmd.command and
		/// must answer A2 01; otherwise the driver version and nDrvXh are read from it. Without
		/// such a frame, success falls back to lnfc being non-empty when ipart.check_jobs passes
		/// for its mask.
		/// </summary>
		private bool check_nfc_ack(byte[] rxbuf, out int len)
		{
			bool bret = false;

			if (devIsNotReady())
			{
				len = 0;
				return bret;
			}
			len = ReadNfcAck(rxbuf, 0, 36);
			if (len > 7)
			{
				if (rxbuf[0] == 0x3a &&
					rxbuf[1] == 0xA3 &&
					rxbuf[2] == 0x01)
				{
					if (!bcmdRun)
					{
						int cmd = iCmd.command(rxbuf, 0, portNo);
						bret = iCmd.cmpCmd(cmd, 0xA2, 0x01);
					}
					else
					{
						//get driver Ver from label
						nVerDrv = iCmd.getDrvVer(rxbuf, 0, len);
						nDrvXh = iCmd.getDrvXh(rxbuf, 0, len);
						bret = true;
					}
				}
			}
			else if (ipart.check_jobs(0x200000ul))
			{
				bret = lnfc.Count > 0;
			}

			return bret;
		}

		/// <summary>
		/// Called periodically to count down a pending command. Example: after initCmdTimeout(cmd,
		/// 3), the first two calls return false, and the third shows cmd as failed, clears send_cmd
		/// and returns true. With nothing pending, both counters are zeroed.
		/// </summary>
		public bool checkCmdTimeout()
		{
			bool bret = false;

			if (send_cmd == 0)
			{
				read_time_out = 0;
				read_time_count = 0;
			}
			else if (read_time_out > read_time_count)
			{
				read_time_count++;
				if (read_time_out == read_time_count)//display the commond result
				{
					iCmd.showCmdResult(send_cmd, false, portNo);
					send_cmd = 0;
					read_time_count = 0;
					bret = true;
				}
			}
			return bret;
		}

		public void initCmdTimeout(int cmd, int retry)
		{
			send_cmd = cmd;
			// retry is the number of checkCmdTimeout calls allowed before the command fails.
			read_time_count = 0;
			read_time_out = retry;
		}

		/// <summary>
		/// Looks up firmware info for guser plus hwid. Returns true at once if its md5 equals the
		/// one already held, and false if the reader reports version 10. With a URL and a version
		/// above the reader's, the image is downloaded into buf; otherwise buf, md5 and ver are
		/// reset to the reader's state. Returns whether buf holds an image.
		/// </summary>
		public bool getNewFW(int x, string guser)
		{
			bool bret = false;
			int len;
			uint tmp;
			int f117 = getFWVer();
			string sguser = guser + hwid;

			MySW msw = MyUtil.getMySW(sguser, 0);
			if ((null != msw.md5) && msw.md5.Equals(md5))
			{
				return true;
			}
			if (f117 == 10)
			{
				return false;
			}

			if ((null != msw.url) && (f117 < msw.ver))
			{
				buf = MyUtil.DownloadBytes(msw.url, msw.md5);
				if (null == buf)
				{
					return false;
				}
				else if (buf.Length >= 0x10)
				{
					ver = msw.ver;
					md5 = msw.md5;
					fwlen = buf.Length;

					// The last 16 bytes may be a trailer: if its first word equals the marker,
					// fwlen excludes those 16 bytes and the next two words become newConfig[0] and
					// newConfig[1]. Each buf2val result is used as the offset for the next read.
					len = buf.Length - 16;
					len = MyUtil.buf2val(buf, len, 4, out tmp);
					if (tmp == 0xA55A6789)
					{
						if (newConfig == null)
						{
							newConfig = new uint[4];
						}
						fwlen = buf.Length - 16;
						len = MyUtil.buf2val(buf, len, 4, out tmp);
						newConfig[0] = tmp;
						len = MyUtil.buf2val(buf, len, 4, out tmp);
						newConfig[1] = tmp;
					}
				}
				else
				{
					buf = null;
					ver = f117;
					md5 = null;
				}
			}
			else
			{
				buf = null;
				ver = f117;
				md5 = null;
			}

			bret = (null != buf);
			return bret;
		}

		/// <summary>
		/// Creates or re-inits the downloader on serialPort1 with newConfig, which is a zeroed
		/// four-word array if none was set. It then derives the boot version from hwid, which must
		/// already be set, as nfc2Dlfw does. Always returns true.
		/// </summary>
		public bool initDlfw(System.IO.Ports.SerialPort serialPort1)
		{
			if (newConfig == null)
			{
				newConfig = new uint[4];
			}
			if (null != idlfw)
			{
				idlfw.init(serialPort1, newConfig, DlfwType.DLFW_READER);
			}
			else
			{
				idlfw = new MyDlfw(serialPort1, newConfig, DlfwType.DLFW_READER);
			}
			setVerBoot(hwid);
			return true;
		}

		/// <summary>
		/// Needs initDlfw and a downloaded buf first. p becomes percent done: 5120 bytes between
		/// start and end address with fwlen 20480 gives 25. fwlen must be nonzero.
		/// </summary>
		public bool dlfw(ref int p)
		{
			bool bret = idlfw.Dlfw(buf, nver_boot);
			int pos = (int)(idlfw.m_EndAddr - idlfw.m_StartAddr);
			p = pos * 100 / fwlen;

			return bret;
		}

		/// <summary>
		/// Parses the last two characters as hex: "f103_10" gives 0x10, which is 16. Strings
		/// shorter than two characters throw.
		/// </summary>
		public int setVerBoot(string sver)
		{
			ver_boot = sver;
			string version = sver.Substring(sver.Length - 2, 2);
			nver_boot = Convert.ToInt32(version, 16);
			return nver_boot;
		}
		/// <summary>
		/// Tests the dstr field from the constructor rather than str; on a match, str becomes
		/// comstr and hwid gets a fixed value.
		/// </summary>
		private void nfc2Dlfw(string str)
		{
			if (dstr.Contains(MyStr.serialPortKey))
			{
				comstr = str;
				hwid = "f103_10";
			}
			else
			{
				comstr = "";
			}
		}

		public int getFWVer()
		{
			if (null != iNfc)
			{
				return iNfc.getFWVer();
			}
			return 0;
		}


		/// <summary>
		/// Writes a fixed frame straight to the reader through iNfc, outside the bOperatingSerial
		/// handshake.
		/// </summary>
		public void reboot()
		{
			byte[] rxbuf = { 0x3a, 0xa7, 1, 1, 0x1, 0xaa, 0xd, 0xa };
			if (null != iNfc)
			{
				iNfc.Write(rxbuf);
			}
		}

		#region Windows 窗体设计器生成的代码
        /// <summary>
        /// Ticks every 1000 ms, as set in InitializeComponent, and runs timer_tick; a Windows Forms
        /// timer ticks on the form's thread.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}



		/// <summary>
		/// 设计器支持所必需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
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
            // PortNfc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "PortNfc";
            this.Text = "PortNfc";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
