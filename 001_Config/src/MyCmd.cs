/*
 * Runs a framed command protocol for configuring drivers over DALI, NFC, serial and DMX ports, and
 * shows the replies in Windows Forms controls. A frame is ':' (0x3A), cmd1, cmd2, payload length,
 * payload, a one-byte additive CRC, CR and LF; in memory it is followed by a port byte that routes
 * it but is not sent by the send paths. Outgoing frames are queued into the wbuf ring by sWrite,
 * and each checkWbuf call hands one of them to sendCmd, which picks the port-type tx method.
 * Replies read from a port, and acknowledgements built locally, enter the rbuf ring through
 * setRbuf. checkRbuf drains that ring, lets command fill the controls, and compares the normalized
 * reply code with the port's pending send_cmd to report OK. Both rings only move when the caller
 * polls checkWbuf and checkRbuf.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Resources;

using System.Threading;

namespace Config
{
	/// <summary>
	/// Holds the protocol state, the two frame rings, and references to the form controls that
	/// command writes into; the controls and port lists are assigned from outside after
	/// construction.
	/// </summary>
	public class MyCmd
	{
		/// <summary>
		/// Both rings have 1024 fixed slots of 128 bytes (131072 bytes each); a slot holds one
		/// frame plus its port byte, padded with zeros.
		/// </summary>
		private const int BUF_MAX_FRAME_NUM = 1024;
		private const int FRAME_MAX_LEN = 128;
		
		/// <summary>
		/// Pending command code of the port whose frame checkRbuf is handling; it is set before
		/// command runs so that getRcmd can compare a reply against it.
		/// </summary>
		private int send_cmd = 0;

		public MyVersion iver;

		public int max_xh_num;

		public ComboBox TimType;
		public DateTimePicker midnight;

		public int [] tld;
		public int [] tll;

		public TextBox Pout;
		public TextBox Iout;
		public TextBox Uout;

		public TextBox dimVal;
		public TextBox drvTempature;
		public TextBox lampsTempature;
		
		public TextBox use_th;
		public TextBox use_cph;

		public TextBox jzinfoB;

		public NumericUpDown maxRio1;
		public NumericUpDown maxRio2;
		public NumericUpDown maxRio3;
		public NumericUpDown rmin;

		public ComboBox drv_xh;
		public ComboBox dimtype;
		public TextBox drv_gtin;
		public TextBox jiao_tr;
		public TextBox jiao_rtr;
		public TextBox jiao_dtc;
		public TextBox jiao_tr2;
		public TextBox jiao_rtr2;
		public TextBox jiao_rsd;
		public TextBox jiao_rsl;
		public TextBox jiao_v10r;
		public TextBox jiao_k10v;
		public TextBox jiao_rcp;
		public TextBox jiao_ck;
		public ComboBox signal_volts;
		public ComboBox dimming_dir;
		public TextBox fwversion;
		public TextBox use_hour;
		public TextBox drv_tc;
		public TextBox drv_tcmax;
		public TextBox drv_thmax;
		public TextBox h_dthmax;
		public TextBox num_dotp;
		public ComboBox cb_tlmaxl;
		public ComboBox cb_tlmaxd;
		public TextBox lamps_tc;
		public TextBox lamps_tcmax;
		public TextBox lamps_thmax;
		public TextBox h_lthmax;
		public TextBox num_lotp;

		public NumericUpDown refDays;

		public CheckBox blac;
		public CheckBox botpd;
		public TextBox otp_T1;
		public TextBox otp_T2;
		public TextBox otp_outratio;

		public CheckBox botpl;
		public TextBox ntc_R1;
		public TextBox ntc_R2;
		public TextBox ntc_outratio;
		public TextBox ntc_B;
		public TextBox ntc_Rt;

		public TextBox dimVolts;

		public TextBox outVolts;
		public TextBox outCurrent;

		public ArrayList Ltr = new ArrayList();
		public ArrayList Lth = new ArrayList();
		public TextBox poth;

		public ArrayList Lact = new ArrayList();
		public ArrayList Lacr = new ArrayList();
		public TextBox use_hour_lac;
		public TextBox ptma;
		public ArrayList lkvo = new ArrayList();
		public NumericUpDown ratio_rated;
		
		public ComboBox dimCurve;
		public TextBox dimDaliVal;

		public ArrayList lkio = new ArrayList();

		public ArrayList lk10v = new ArrayList();
		public ArrayList lkvi = new ArrayList();
		/// <summary>
		/// Text added by setText; bmsg counts how many pieces were added since it was last cleared.
		/// </summary>
		public string msg = "";
		public int bmsg = 0;
		/// <summary>
		/// Status code that command sets after handling certain replies (1 for 0x0c data, 2 for
		/// 0x0d, 3 for the full 0xa3 0x01 block, and so on); sendCmd sets 21 for the 0xa0 0xa5
		/// request.
		/// </summary>
		public int botp = 0;
		/// <summary>
		/// Port number of the frame command is parsing, kept after the call returns.
		/// </summary>
		public int portNo = 0;

		public ArrayList lir2p = new ArrayList();

		public ArrayList lkpi = new ArrayList();
		public ArrayList lkpf = new ArrayList();

		private uint[] df_tm = new uint[] { 0, 1020, 1140, 1380, 1440, 1620, 1740, 1860 };
		private uint[] df_tr = new uint[] { 0, 100, 160, 200, 80, 100, 80, 10 };
		/// <summary>
		/// Stays false while a 0x09 schedule reply is being loaded, and also when that load stops
		/// early, so that cmpDatetime returns its input unchanged; it becomes true only after a
		/// complete load.
		/// </summary>
		private bool bcheckdt = false;

		/// <summary>
		/// The port lists are indexed as port number minus the first entry's portNo, so numbers
		/// inside one list are expected to be consecutive.
		/// </summary>
		public List<PortDali> ldali;
		// The DALI dim level picked by a Pi/Pf calibration step (MyKpi, MyKpf).
		public byte dali_dim;
		public Parts ipart;
		public ArrayList lmodel;

		public Label label_mode;

		public TextBox tb_life;
		public TextBox tb_ipwm;
		public TextBox tb_npot;
		public NumericUpDown maxPo1;
		public NumericUpDown maxPo2;
		public NumericUpDown maxPo3;
		public TextBox tb_adcdiv;
		public CheckBox cb_adp;

		public TextBox tb_dsn;
		
		public TextBox dmxAddress;
		public TextBox footPrint;
		public TextBox dmxFlag;
		public TextBox dmxFadeTime;

		public TextBox pinCode;
		public TextBox manId;
		public TextBox devId;

		public List<PortDmx> ldmx;

		public List<PortNfc> lnfc;

		public ResourceManager MfRs;

		public List<PortCom> lcom;

		public List<MyPort> lport;

		public ComboBox comboBox1;

		public TextBox maxPi;
		public TextBox inPower;
		/// <summary>
		/// When true, set_showbuf adds hex dumps of every frame to msg.
		/// </summary>
		bool gbdebug;

		public MyCmd(bool gbdebug)
		{
			this.gbdebug = gbdebug;
		}
		public void setDebug(bool gbdebug)
		{
			this.gbdebug = gbdebug;
		}
		/// <summary>
		/// Adds text to the message buffer and increments bmsg.
		/// </summary>
		public void setText(String str)
		{
			msg += str;
			bmsg++;
		}
		
		/// <summary>
		/// Adds the bytes at offset+1 through offset+len-1 into a byte that wraps, skipping the ':'
		/// start byte. Callers pass the frame length minus 3, so the sum covers cmd1, cmd2, the
		/// length byte and the payload, the same bytes set_cmd sums. Example: 3A A2 01 00 gives
		/// A2+01+00 = A3.
		/// </summary>
		byte getCrc(byte [] buf, int offset, int len)
		{
			byte crc = (byte)0;
			
			crc = 0;
			for (int i = CMD_CMD1; i < len; i++)
			{
				crc += buf[offset + i];
			}
			return crc;
		}

		/// <summary>
		/// Builds a frame in send_data: 3A, cmd1, cmd2, len, len payload bytes from vbuf, the CRC
		/// (sum of cmd1, cmd2, len and the payload), 0D 0A, and the low byte of port. send_data
		/// must hold 8+len bytes. send_num is always set to 0 and send_max to 8+len, which counts
		/// the port byte. Example: cmd1 A2, cmd2 01, len 0, port 3 gives 3A A2 01 00 A3 0D 0A 03
		/// with send_max 8.
		/// </summary>
		public void set_cmd(byte cmd1, byte cmd2, byte len, byte [] vbuf, byte[] send_data, out byte send_num, out byte send_max, int port)
		{
			byte i = (byte)0;
			byte crc = (byte)0;

			send_data[CMD_STX] = cmd_com;
			send_data[CMD_CMD1] = cmd1;
			crc = cmd1;
			send_data[CMD_CMD2] = cmd2;
			crc += cmd2;
			send_data[CMD_LEN] = len;
			crc += len; 
			for (i = (byte)0; i < len; i++)
			{
				send_data[4+i] = vbuf[i];
				crc += vbuf[i];
			}
			send_data[4+len] = crc;
			send_data[5+len] = (byte)0x0d;
			send_data[6+len] = (byte)0x0a;
			send_data[7+len] = (byte)(port & 0xff);
			send_num = 0;
			send_max = (byte)(8 + len); 
			
		}
		/// <summary>
		/// Returns the number of bytes a reply to the given request should have: 7 framing bytes
		/// plus a payload size looked up from cmd1 and cmd2. Pairs that are not listed get 7, which
		/// means no payload. Example: request A2 0C gives 7+37 = 44; request 3C with any cmd2 gives
		/// 8. txDali, txSerial and txDmx use this value as the read length.
		/// </summary>
		private int getAckCmdLen(byte cmd1, byte cmd2)
		{
			int rc = 7;
			if (cmd1 == (byte)0x3a)
			{
				if (cmd2 == (byte)0x00){
					rc += 2;
				}
				else
					if (cmd2 == (byte)0x01){
					rc += 2;
				}
				else
					if (cmd2 == (byte)0x05)
				{
					rc += 1;
				}
				else
					if (cmd2 == (byte)0x06)
				{
					rc += 2;
				}
				else
					if (cmd2 == (byte)0x12)
				{
					rc += 1;
				}
				else
					if (cmd2 == (byte)0x13)
				{
					rc += 1;
				}
				else
					if (cmd2 == (byte)0x14)
				{
					rc += 3;
				}
				else
					if (cmd2 == (byte)0x11)
				{
					rc += 5;
				}
				else
					if (cmd2 == (byte)0x15)
				{
					rc += 1;
				}
			}
			else
				if (cmd1 == (byte)0x3c)
			{
				rc += 1;
			}
			else
				if (cmd1 == (byte)0x35)
			{
				rc += 6;
			}
			else
				if (cmd1 == (byte)0xa0)
			{
				rc += 1;
			}
			else
				if (cmd1 == (byte)0xa2)
			{
				if (cmd2 == (byte)0x01){
					rc += 29;
				}
				else 
					if (cmd2 == (byte)0x02)
				{
					rc += 4;
				}
				else
					if (cmd2 == (byte)0x03)
				{
					rc += 4;
				}
				else
					if (cmd2 == (byte)0x04)
				{
					rc += 4;
				}
				else
					if (cmd2 == (byte)0x06) 
				{
					rc += 3;
				}
				else
					if (cmd2 == (byte)0x07)
				{
					rc += 4;
				}
				else
					if (cmd2 == (byte)0x05) 
				{
					rc += 3;
				}
				else
					if (cmd2 == (byte)0x0b) 
				{
					rc += 4;
				}
				else
					if (cmd2 == (byte)0x0c)
				{
					rc += 37;
				}
				else
					if (cmd2 == (byte)0x0d)
				{
					rc += 63;
				}
				else
					if (cmd2 == (byte)0x08)
				{
					rc += 2;
				}
				else
					if (cmd2 == (byte)0x09)
				{
					rc += 29;
				}
				else
					if (cmd2 == (byte)0x0a)
				{
					rc += 29;
				}
				else
					if (cmd2 == (byte)0x0f)
				{
					rc += 2;
				}
			}

			return rc;
		}

		/// <summary>
		/// Reads len bytes through MyUtil.buf2val and subtracts len from reallen. command relies on
		/// this to know how many payload bytes are left, and its "reallen &gt; n" checks skip
		/// fields that a shorter reply leaves out.
		/// </summary>
		public int buf2val(byte []buf, int i0, int len, out uint val)
		{
			int i = MyUtil.buf2val(buf, i0, len, out val);
			reallen -= len;
			return i;
		}
			 
		public int buf2val(byte []buf, int i0, int len, out ulong val)
		{
			int i = MyUtil.buf2val(buf, i0, len, out val);
			reallen -= len; 
			return i;
		}
			 
		/// <summary>
		/// Writes val through MyUtil.val2buf; the returned position is cast to a byte because
		/// callers keep their lengths in bytes.
		/// </summary>
		public byte val2buf(byte [] buf, byte i0, int len, uint val)
		{
			return (byte)MyUtil.val2buf(buf, i0, len, val);
		}
		
		public byte val2buf(byte [] buf, byte i0, int len, ulong val)
		{
			return (byte)MyUtil.val2buf(buf, i0, len, val);
		}

		/// <summary>
		/// Queues a request with an empty payload, so the frame is 8 bytes including the port byte.
		/// The contents of vbuf are not read when len is 0.
		/// </summary>
		public void read_cmd(byte cmd1, byte cmd2, int port)
		{
			byte [] vbuf = new byte [8];
			byte [] send_data = new byte [30];
			byte send_num = 0;
			byte send_max = 0;
			byte len = 0;

			set_cmd(cmd1, cmd2, len, vbuf, send_data, out send_num, out send_max, port);
			sWrite(send_data, send_num, send_max);
		}
		
		/// <summary>
		/// Offsets inside a frame: start byte, cmd1, cmd2 and payload length; the payload starts at
		/// offset 4.
		/// </summary>
		private const int CMD_STX = 0;
		private const int cmd_com = 0x3a;
		private const int CMD_CMD1 = 1;
		private const int CMD_CMD2 = 2;
		private const int CMD_LEN = 3;

		/// <summary>
		/// Receive ring, filled by setRbuf and drained by checkRbuf. The indices count slots, not
		/// bytes; equal indices mean the ring is empty, and each index wraps to 0 when it reaches
		/// 1024, just before it is used.
		/// </summary>
		private byte []rbuf = new byte [BUF_MAX_FRAME_NUM * FRAME_MAX_LEN];
		private int rbufIndexRd = 0;
		private int rbufIndexWr = 0;
		/// <summary>
		/// Transmit ring, filled by sWrite and drained by checkWbuf, with the same slot and index
		/// rules as rbuf.
		/// </summary>
		private byte []wbuf = new byte[BUF_MAX_FRAME_NUM * FRAME_MAX_LEN];
		private int wbufIndexRd = 0;
		private int wbufIndexWr = 0;
		/// <summary>
		/// Number of failed send attempts for the frame at wbufIndexRd; after 3 failures the frame
		/// is dropped.
		/// </summary>
		private int count_retry_cmd = 0;
		/// <summary>
		/// Sends at most one queued frame per call and returns whether it was sent. A slot that
		/// fails the start byte, length, CR LF or CRC check is skipped and false is returned. On a
		/// send failure the read index stays put, so the same frame is tried again on the next
		/// call; the third failure in a row drops it.
		/// </summary>
		public bool checkWbuf()
		{
			bool bret = false;
			byte []bufrd = wbuf;
			if (wbufIndexRd == BUF_MAX_FRAME_NUM) wbufIndexRd = 0;
			if (wbufIndexWr == wbufIndexRd) return bret;
			int indexrd = wbufIndexRd * FRAME_MAX_LEN;

			int alen;
			byte stx = bufrd[indexrd + CMD_STX];

			if (stx != cmd_com) 
			{
				wbufIndexRd ++;
				return bret;
			}
			else
			{ 
				// Full frame length on the wire is the payload length plus 7 (start, cmd1, cmd2,
				// length, CRC, CR, LF); for example, payload 2 gives 9.
				alen = bufrd[indexrd + CMD_LEN] + 7;
			}
			if (alen > FRAME_MAX_LEN) 
			{
				wbufIndexRd ++;
				return bret;
			}
			if ((bufrd[indexrd + alen - 2] !=0x0d) 
				|| (bufrd[indexrd + alen - 1] != 0x0a)) 
			{
				wbufIndexRd ++;
				return bret;
			}
			if (bufrd[indexrd + alen - 3] != getCrc(bufrd, indexrd, alen - 3)) 
			{
				wbufIndexRd ++;
				return bret;
			}

			// The port byte sits right after the LF, which set_cmd placed at 7+len.
			int port = bufrd[indexrd + alen];

			set_showbuf("Tx2(" + wbufIndexRd + ") ", bufrd, indexrd, alen + 1);

			// sendCmd gets the wire length alen, so the port byte is not part of what is written,
			// but sendCmd reads it from buf[offset+alen].
			bret = sendCmd(bufrd, indexrd, alen);

			if (bret)
			{
				count_retry_cmd = 0;
				wbufIndexRd ++;
			}
			else
			{
				count_retry_cmd ++;
				if (count_retry_cmd >= 3)
				{ 
					count_retry_cmd = 0;
					wbufIndexRd ++;
				}
				else
				{ 
					// Clears that port's pending command, because each tx method returns without
					// sending while send_cmd is not 0; otherwise the retry could not go out.
					setSend_cmd(0, port);
				}
			}

			return bret;
		}
		/// <summary>
		/// Copies one frame into the next transmit slot and zero-fills the rest. A length of 0 or
		/// one above 128 is dropped without notice. Because callers pass send_max, the length
		/// includes the port byte, which limits the payload to 120 bytes.
		/// </summary>
		public void sWrite(byte [] buf, int i0, int len)
		{
			int i;
			int index;
			if (len > FRAME_MAX_LEN || len < 1) return;
			if (wbufIndexWr == BUF_MAX_FRAME_NUM) wbufIndexWr = 0;
			index = wbufIndexWr * FRAME_MAX_LEN;
			for (i = 0; i < len; i ++)
			{
				wbuf[index ++] = buf[i0 + i];
			}
			for (;i < FRAME_MAX_LEN; i ++)
			{
				wbuf[index ++] = 0;
			}

			set_showbuf("Tx1(" + wbufIndexWr + ") ", buf, i0, len);
			
			wbufIndexWr ++;
		}
		/// <summary>
		/// Code of the last command that checkRbuf confirmed; a later reply with the same code is
		/// not reported as a mismatch.
		/// </summary>
		public int last_txCmd { get => bu; set => bu = value; }
		int bu;

		
		/// <summary>
		/// Forwards the timeout check to every port in each port-type list whose key
		/// MyPort.CheckFind finds in lport.
		/// </summary>
		public void checkCmdTimeout()
		{
			if (MyPort.CheckFind(lport, MyStr.daliPortKey))
				foreach(PortDali portDali in ldali)
			{
				portDali.checkCmdTimeout();
			}
			if (MyPort.CheckFind(lport, MyStr.nfcPortKey))
				foreach(PortNfc portNfc in lnfc)
				{
					portNfc.checkCmdTimeout();
				}
			if (MyPort.CheckFind(lport, MyStr.serialPortKey))
				foreach (PortCom portCom in lcom)
				{
					portCom.checkCmdTimeout();
				}
			if (MyPort.CheckFind(lport, MyStr.dmxPortKey))
				foreach (PortDmx portDmx in ldmx)
				{
					portDmx.checkCmdTimeout();
				}
		}

		/// <summary>
		/// Handles one received slot per call. The slot is checked for length, CR LF and CRC but
		/// not for the start byte; a bad slot is skipped. A frame whose raw code equals the port's
		/// pending code is used up without parsing. Any other frame goes to command, and its
		/// normalized result is compared with the pending code: a match reports OK, records
		/// last_txCmd and clears the pending code, while a mismatch is logged unless it repeats
		/// last_txCmd.
		/// </summary>
		public void checkRbuf()
		{
			int indexrd;
			int alen;
			int cmd;
			byte port;
			byte[] bufrd;
			if (rbufIndexRd == BUF_MAX_FRAME_NUM) rbufIndexRd = 0;
			if (rbufIndexWr == rbufIndexRd) return;
			indexrd = rbufIndexRd * FRAME_MAX_LEN;
			bufrd = rbuf;
			// Length byte at offset 3 plus 7 framing bytes gives the frame size.
			alen = bufrd[indexrd + 3] + 7;
			if (alen > FRAME_MAX_LEN) 
			{
				rbufIndexRd ++;
				return;
			}
			if ((bufrd[indexrd + alen - 2] !=0x0d) 
				|| (bufrd[indexrd + alen - 1] != 0x0a)) 
			{
				rbufIndexRd ++;
				return;
			}
			if (bufrd[indexrd + alen - 3] != getCrc(bufrd, indexrd, alen - 3)) 
			{
				rbufIndexRd ++;
				return;
			}

			// Combines cmd1 and cmd2 into one code, for example A3 01 into 0xA301.
			cmd = bufrd[indexrd + 1];
			cmd <<= 8;
			cmd |= bufrd[indexrd + 2];
			port = bufrd[indexrd + alen];

			set_showbuf(getportn(port) + "Rx: ", bufrd, indexrd, alen);
			
			// Stored in the field, not a local, because getRcmd reads this.send_cmd while command
			// runs.
			send_cmd = getSendCmd(port);
			if (send_cmd != cmd)
			{
				// command returns the code of the request this reply answers, for example 0xA201
				// for reply A3 01, so it can be compared with the pending request.
				cmd = command(bufrd, indexrd, port);
				if (send_cmd == (int)cmd)
				{
					showCmdResult(send_cmd, true, port);
					last_txCmd = send_cmd;
					setSendCmd(port, 0);
				}
				else
					if (last_txCmd != cmd)
				{
					setText(DateTime.Now.ToLocalTime().ToString() + getportn(port) +"tx= " + string.Format("{0:X4}", send_cmd) + " != rx= " + String.Format("{0:X4}", cmd) + "\n");
				}
			}
			
			rbufIndexRd ++;
		}

		/// <summary>
		/// Sets send_cmd on the first port with number n, searching DALI, then NFC, then serial,
		/// then DMX ports; if no port matches, nothing changes.
		/// </summary>
		private void setSend_cmd(int val, int n)
		{
			if (MyPort.CheckFind(lport, MyStr.daliPortKey))
				foreach (PortDali portDali in ldali)
				{
					if (portDali.portNo == n)
					{
						portDali.send_cmd = val;
						return;
					}
				}
			if (MyPort.CheckFind(lport, MyStr.nfcPortKey))
				foreach (PortNfc portNfc in lnfc)
				{
					if (portNfc.portNo == n)
					{
						portNfc.send_cmd = val;
						return;
					}
				}
			if (MyPort.CheckFind(lport, MyStr.serialPortKey))
				foreach (PortCom portCom in lcom)
				{
					if (portCom.portNo == n)
					{
						portCom.send_cmd = val;
						return;
					}
				}
			if (MyPort.CheckFind(lport, MyStr.dmxPortKey))
				foreach (PortDmx portDmx in ldmx)
				{
					if (portDmx.portNo == n)
					{
						portDmx.send_cmd = val;
						return;
					}
				}
		}
		
		/// <summary>
		/// Returns the matching port's name followed by " : ", using the same search order as
		/// setSend_cmd, or an empty string if no port matches.
		/// </summary>
		private string getportn(int n)
		{
			if (MyPort.CheckFind(lport, MyStr.daliPortKey))
				foreach (PortDali portDali in ldali)
				{
					if (portDali.portNo == n)
					{
						return portDali.portName + " : ";
					}
				}
			if (MyPort.CheckFind(lport, MyStr.nfcPortKey))
				foreach (PortNfc portNfc in lnfc)
				{
					if (portNfc.portNo == n)
					{
						return portNfc.portName +" : ";
					}
				}
			if (MyPort.CheckFind(lport, MyStr.serialPortKey))
				foreach (PortCom portCom in lcom)
				{
					if (portCom.portNo == n)
					{
						return portCom.portName +" : ";
					}
				}
			if (MyPort.CheckFind(lport, MyStr.dmxPortKey))
				foreach (PortDmx portDmx in ldmx)
				{
					if (portDmx.portNo == n)
					{
						return portDmx.portName +" : ";
					}
				}
			return "";
		}

		/// <summary>
		/// Returns the pending command of port n, or 0 when no port matches, which checkRbuf treats
		/// as no pending request.
		/// </summary>
		private int getSendCmd(int n)
		{
			if (MyPort.CheckFind(lport, MyStr.daliPortKey))
				foreach (PortDali portDali in ldali)
				{
					if (portDali.portNo == n)
					{
						return portDali.send_cmd;
					}
				}
			if (MyPort.CheckFind(lport, MyStr.nfcPortKey))
				foreach (PortNfc portNfc in lnfc)
				{
					if (portNfc.portNo == n)
					{
						return portNfc.send_cmd;
					}
				}
			if (MyPort.CheckFind(lport, MyStr.serialPortKey))
				foreach (PortCom portCom in lcom)
				{
					if (portCom.portNo == n)
					{
						return portCom.send_cmd;
					}
				}
			if (MyPort.CheckFind(lport, MyStr.dmxPortKey))
				foreach (PortDmx portDmx in ldmx)
				{
					if (portDmx.portNo == n)
					{
						return portDmx.send_cmd;
					}
				}
			return 0;
		}
		/// <summary>
		/// Same as setSend_cmd with the arguments swapped.
		/// </summary>
		private void setSendCmd(int n, int cmd)
		{
			if (MyPort.CheckFind(lport, MyStr.daliPortKey))
				foreach (PortDali portDali in ldali)
				{
					if (portDali.portNo == n)
					{
						portDali.send_cmd = cmd;
						return;
					}
				}
			if (MyPort.CheckFind(lport, MyStr.nfcPortKey))
				foreach (PortNfc portNfc in lnfc)
				{
					if (portNfc.portNo == n)
					{
						portNfc.send_cmd = cmd;
						return;
					}
				}
			if (MyPort.CheckFind(lport, MyStr.serialPortKey))
				foreach (PortCom portCom in lcom)
				{
					if (portCom.portNo == n)
					{
						portCom.send_cmd = cmd;
						return;
					}
				}
			if (MyPort.CheckFind(lport, MyStr.dmxPortKey))
				foreach (PortDmx portDmx in ldmx)
				{
					if (portDmx.portNo == n)
					{
						portDmx.send_cmd = cmd;
						return;
					}
				}
		}
		/// <summary>
		/// Stores a received frame in the next receive slot, writes the port number right after it,
		/// and zero-fills the rest of the slot. checkRbuf later reads the port from the byte after
		/// the LF. A length outside 1 to 128 is dropped.
		/// </summary>
		public void setRbuf(byte [] buf, int len, int portNo)
		{
			int i;
			int index;
			if (len < 1 || len > FRAME_MAX_LEN) return;
			if (rbufIndexWr == BUF_MAX_FRAME_NUM) rbufIndexWr = 0;
			index = rbufIndexWr * FRAME_MAX_LEN;
			for (i = 0; i < len; i ++)
			{
				rbuf[index ++] = buf[i];
			}
			rbuf[index++] = (byte)(portNo & 0xff);
			i++;
			for (;i < FRAME_MAX_LEN; i ++)
			{
				rbuf[index ++] = 0;
			}
			rbufIndexWr ++;
		}
		
		/// <summary>
		/// Prefixes a message with the part name and the local time, and ends it with a newline.
		/// </summary>
		public string getMsg(string msg)
		{
			String str;
			str = ipart.pname + " " + DateTime.Now.ToLocalTime().ToString() + " " + msg + "\n";
			return str;
		}

		/// <summary>
		/// Builds the result text from three resource strings: "cmd_" plus the high byte in hex,
		/// the name from getcmd2, and "cmd_OK" or "cmd_ER". For example 0xA201 with p true looks up
		/// "cmd_A2", "cmd_01" and "cmd_OK". The text is added to msg and written to the log.
		/// </summary>
		public void showCmdResult(int send_cmd, bool p, int n)
		{
			string cmd0 = "cmd_" + string.Format("{0:X2}", (send_cmd >> 8) & 0xff);
			string cmd1 = getcmd2(send_cmd);
			string cmd2 = "cmd_" + (p ? "OK" : "ER");
			string msg0 = MfRs.GetString(cmd0);
			string msg1 = MfRs.GetString(cmd1);
			string msg2 = MfRs.GetString(cmd2);

			String str = getMsg(getportn(n) + getUid() + msg0 + msg1 + msg2);
			setText(str);

			MyUtil.wrLog(str);
		}
		/// <summary>
		/// Returns the UID of the NFC port whose name equals the text of comboBox1, followed by a
		/// space, or an empty string if none matches.
		/// </summary>
		public string getUid()
		{
			string str = "";
			if (MyPort.CheckFind(lport, MyStr.nfcPortKey))
				foreach (PortNfc port1 in lnfc)
				{
					if (port1.portName.Equals(this.comboBox1.Text))
					{
						str = port1.getUid();
						return str + " ";
					}
				}
			return str;
		}
		/// <summary>
		/// Builds a resource key from the code: cmd1 below 0xA0 gives the prefix "nb_", cmd1 above
		/// 0xA3 gives "nfc_", and anything else gives "cmd_", followed by cmd2 in two hex digits.
		/// Examples: 0x3A05 gives "nb_05", 0xA201 gives "cmd_01", 0xA517 gives "nfc_17".
		/// </summary>
		private string getcmd2(int cmd)
		{
			int cmd1 = (cmd >> 8) & 0xff;
			int cmd2 = cmd & 0xff;
			String name = "cmd_";
			
			if (cmd1 < 0xa0)
					name = "nb_";
				else 
					if (cmd1 > 0xa3)
					name = "nfc_";
				else
					name = "cmd_";

			name += string.Format("{0:X2}", cmd2);
			return name;
		}

		/// <summary>
		/// Sends one frame to the port its trailing port byte names and returns whether the send
		/// counts as done. Each port type is tried in turn, and the port number is turned into a
		/// list index by subtracting that list's first portNo; a number outside every list sends
		/// nothing and returns false. Any exception is written to Debug, and bret keeps whatever
		/// value it had.
		/// </summary>
		public bool sendCmd(byte[] buf, int offset, int len)
		{
			bool bret = false;
			byte cmd1;
			byte cmd2;
			int cmd;
			int acklen = 7;
			byte[] bufrd = new byte[512];
			
			int port = buf[offset + len];
			int i;

			try
			{
				cmd1 = buf[offset + 1];
				cmd2 = buf[offset + 2];
				cmd = cmd1 * 256 + cmd2;

				// Request A0 A5 is not sent to any port: it only sets botp to 21 and reports
				// success.
				if ((cmd1 == 0xa0) && (cmd2 == 0xa5))
				{
					botp = 21;
					bret = true;
					return bret;
				}

				if (MyPort.CheckFind(lport, MyStr.serialPortKey))
				{
					// Example: with serial ports numbered 5, 6 and 7, port 6 gives index 1.
					i = port - lcom[0].portNo;
					if ((i < lcom.Count) && (i > -1))
					{
						PortCom portCom;
						portCom = (PortCom)lcom[i];
						if (portCom != null)
						{
							txSerial(portCom, buf, offset, len, ref bret, cmd1, cmd2, cmd, ref acklen);
						}
					}
				}
				if (MyPort.CheckFind(lport, MyStr.daliPortKey))
				{
					i = port - ldali[0].portNo;
					if ((i < ldali.Count) && (i > -1))
					{
						PortDali portDali;
						portDali = (PortDali)ldali[i];
						if (portDali != null)
						{
							txDali(portDali, buf, offset, len, ref bret, cmd1, cmd2, cmd, ref acklen, bufrd);
						}
					}
				}
				if (MyPort.CheckFind(lport, MyStr.nfcPortKey))
				{
					i = port - lnfc[0].portNo;
					if ((i < lnfc.Count) && (i > -1))
					{
						PortNfc portNfc;
						portNfc = (PortNfc)lnfc[i];
						if (portNfc != null)
						{
							txNfc(portNfc, buf, offset, len, ref bret, cmd1, cmd2, cmd, ref acklen, bufrd);
						}
					}
				}
				if (MyPort.CheckFind(lport, MyStr.dmxPortKey))
				{
					i = port - ldmx[0].portNo;
					if ((i < ldmx.Count) && (i > -1))
					{
						PortDmx portDmx;
						portDmx = (PortDmx)ldmx[i];
						if (portDmx != null)
						{
							txDmx(portDmx, buf, offset, len, ref bret, cmd1, cmd2, cmd, ref acklen, bufrd);
						}
					}
				}
			}
			catch(Exception exc)
			{
				Debug.Write(exc.Message+"\n");
			}
			return bret;
		}

		/// <summary>
		/// NFC path. It does nothing while the driver is not found or a command is still pending.
		/// For write requests (cmd1 A0 or A4) the port does not return a frame, so after a
		/// successful send a 0x55 acknowledgement is placed in the receive ring as A1 or A3 with
		/// the same cmd2. For read requests (A2) the reply the port returns goes into the receive
		/// ring. Request A3 01 is tracked as A0 17 and ends the set-all state whether or not it was
		/// sent. Any other request counts as done without being sent.
		/// </summary>
		private void txNfc(PortNfc portNfc, byte[] buf, int offset, int len, ref bool bret, byte cmd1, byte cmd2, int cmd, ref int acklen, byte[] bufrd)
		{
			if (null == portNfc) return;
			if (!portNfc.bFindDrv) return ;
			if (portNfc.send_cmd != 0) return;
			int i;
			if (cmd1 == 0xa0)
			{
				i = portNfc.txCmd(buf, offset, len);
				cmd1 = 0xa1;
				portNfc.initCmdTimeout(cmd, 3);
				if (i > 0)
				{
					set_CmdAck(cmd1, cmd2, portNfc.portNo);
					bret = true;
				}
				else
					bret = false;
			}
			else if (cmd1 == 0xa4)
			{
				i = portNfc.txCmd(buf, offset, len);
				cmd1 = 0xa3;
				portNfc.initCmdTimeout(cmd, 3);
				if (i > 0)
				{
					set_CmdAck(cmd1, cmd2, portNfc.portNo);
					bret = true;
				}
				else
					bret = false;
			}
			else if (cmd1 == 0xa2)
			{
				i = portNfc.rdCmd(buf, offset, len, bufrd);
				portNfc.initCmdTimeout(cmd, 3);
				if (i > 0)
				{
					set_showbuf("Rx: ", bufrd, 0, i);
					setRbuf(bufrd, i, portNfc.portNo);
					bret = true;
				}
				else
					bret = false;
			}
			else if ((cmd1 == 0xa3) && (cmd2 == 0x01))
			{
				i = portNfc.txCmd(buf, offset, len);
				cmd1 = 0xa0;
				cmd2 = 0x17;
				// The timeout is registered under 0xA017, not the code that was sent, so that the
				// A1 17 acknowledgement built below, which command turns into 0xA017, matches it.
				portNfc.initCmdTimeout(cmd1 * 256 + cmd2, 3);
				if (i > 0)
				{
					cmd1 = 0xa1;
					portNfc.sta_setAll = enum_state.STA_SET_ALL_END;
					set_CmdAck(cmd1, cmd2, portNfc.portNo);
					bret = true;
				}
				else
				{
					portNfc.sta_setAll = enum_state.STA_SET_ALL_END;
					bret = false;
				}
			}
			else
			{
				bret = true;
			}

		}

		/// <summary>
		/// Places a one-byte 0x55 acknowledgement frame for cmd1/cmd2 in the receive ring, as if
		/// the port had replied. The frame includes set_cmd's port byte, and setRbuf writes the
		/// port number again after it.
		/// </summary>
		private void set_CmdAck(byte cmd1, byte cmd2, int port)
		{
			byte[] bufa = new byte[16];
			byte[] buf = new byte[32];
			byte len = 0;
			len = val2buf(bufa, len, 1, 0x55); //0x55:ack_ok
			byte send_max;
			set_cmd(cmd1, cmd2, len, bufa, buf, out len, out send_max, port);
			setRbuf(buf, send_max, port);
		}

		/// <summary>
		/// DALI path for framed commands (cmd1 below A5): writes the frame, waits 100 ms, reads the
		/// expected reply length from getAckCmdLen, and queues the reply only if checkFrame accepts
		/// it. When nothing at all is read, set_madc is called. For A5 frames, which carry raw
		/// 3-byte DALI groups, the reply bytes are shown through set_dali_ack and the send always
		/// counts as done. For cmd1 above A5, bret stays false.
		/// </summary>
		private void txDali(PortDali portDali, byte[] buf, int offset, int len, ref bool bret, byte cmd1, byte cmd2, int cmd, ref int acklen, byte[] bufrd)
		{
			if (null == portDali) return;
			if (!portDali.bfinddrv) return ;
			if (portDali.send_cmd != 0) return;
			set_showbuf(portDali.portName + " : Tx: ", buf, offset, len);
			int i;
			if (cmd1 < 0xa5)
			{
				acklen = getAckCmdLen(cmd1, cmd2);
				portDali.Write(buf, offset, len);
				// The reply is read only after this fixed delay, so a reply that comes later is
				// missed and checkFrame fails.
				Thread.Sleep(100);
				i = portDali.Read(bufrd, 0, (int)acklen);
				bret = checkFrame(bufrd, 0, i);
				portDali.initCmdTimeout(cmd, 10);
				if (bret)
				{
					setRbuf(bufrd, i, portDali.portNo);
				}
				else
				{
					set_showbuf(portDali.portName + " : Rx: ", bufrd, 0, i);
					if (i == 0) set_madc(portDali);
				}
			}
			else if (cmd1 == 0xa5)
			{
				i = portDali.cmd(buf, offset, len, bufrd);
				if (i > 0)
				{
					set_showbuf(portDali.portName + " : Rx: ", bufrd, 0, i);
					set_dali_ack(buf, offset, len, bufrd, i);
					botp = 8;
				}
				bret = true;
			}
 
		}

		/// <summary>
		/// Serial path: writes frames with cmd1 below A5, registers a 10-unit timeout, waits 200 ms
		/// and counts the send as done. No reply is read here. Frames with cmd1 A5 or above leave
		/// bret false.
		/// </summary>
		private void txSerial(PortCom portCom, byte[] buf, int offset, int len, ref bool bret, byte cmd1, byte cmd2, int cmd, ref int acklen)
		{
			if (null == portCom) return;
			if (!portCom.bfindcom) return;
			if (portCom.send_cmd != 0) return;
			if (cmd1 < 0xa5)
			{
				set_showbuf("Tx: ", buf, offset, len);
				acklen = getAckCmdLen(cmd1, cmd2);
				portCom.Write(buf, offset, len);
				portCom.initCmdTimeout(cmd, 10);
				Thread.Sleep(200);
				bret = true;
			}
		}

		/// <summary>
		/// DMX path: the same as the framed DALI branch, but the wait is passed to Read as 100 and
		/// there is no fallback when nothing is read.
		/// </summary>
		private void txDmx(PortDmx portDmx, byte[] buf, int offset, int len, ref bool bret, byte cmd1, byte cmd2, int cmd, ref int acklen, byte[] bufrd)
		{
			if (null == portDmx) return;
			if (!portDmx.bfinddrv) return ;
			if (portDmx.send_cmd != 0) return;
			set_showbuf(portDmx.portName + " : Tx: ", buf, offset, len);
			int i;
			if (cmd1 < 0xa5)
			{
				acklen = getAckCmdLen(cmd1, cmd2);
				portDmx.Write(buf, offset, len);
				i = portDmx.Read(bufrd, 0, (int)acklen, 100);
				bret = checkFrame(bufrd, 0, i);
				portDmx.initCmdTimeout(cmd, 10);
				if (bret)
				{
					setRbuf(bufrd, i, portDmx.portNo);
				}
				else
				{
					set_showbuf(portDmx.portName + " : Rx: ", bufrd, 0, i);
				}
			}
 
		}

		/// <summary>
		/// An A5 request carries cmd2 groups of three bytes (address, command, type) starting at
		/// payload offset 0, and reply byte i belongs to group i. Only a group with a nonzero type,
		/// address 0xFF and command 0xA0, the group that get_dali_dim builds, has its reply byte
		/// shown in dimDaliVal.
		/// </summary>
		private void set_dali_ack(byte[] buf, int offset, int len, byte[] bufrd, int rlen)
		{
			int i;
			int gn = buf[offset + CMD_CMD2];
			for (i = 0; i < gn; i ++)
			{
				byte addr = buf[offset + i * 3 + 4];
				byte cmddali = buf[offset + i * 3 + 5];
				byte type = buf[offset + i * 3 + 6];
				bool bisr = type != 0;
				byte reg;

				if (bisr)
				{
					if ((addr == (byte)0xff) && (cmddali == 0xA0))
					{
						reg = bufrd[i];
						dimDaliVal.Text = Convert.ToString(reg);
					}
				}
			}
		}

		/// <summary>
		/// Accepts a frame only if len is positive, it starts with ':' (58), ends with CR LF (13,
		/// 10), has a length byte equal to len minus 7, and has a matching CRC. Example: 3A A2 01
		/// 00 A3 0D 0A passes with len 7.
		/// </summary>
		public bool checkFrame(byte[] buf, int offset, int len)
		{
			bool bret;
			bret = (len > 0);
			if (!bret) return bret;
			bret = (buf[offset + CMD_STX] == 58);
			if (!bret) return bret;
			bret = (buf[offset + len - 1] == 10);
			if (!bret) return bret;
			bret = (buf[offset + len - 2] == 13);
			if (!bret) return bret;
			bret = (buf[offset + CMD_LEN] == (len - 7));
			if (!bret) return bret;
			bret = (buf[offset + len - 3] == getCrc(buf, offset, len-3));
 
			return bret;
		}

		/// <summary>
		/// Scans from offset for a ':' that starts a valid frame, using the length byte three
		/// positions later to size it. On success, offset points at the frame and its length is
		/// returned. Otherwise offset is set to len and 0 is returned. A ':' within the last three
		/// bytes reads past len.
		/// </summary>
		public int findCmd(byte[] buf, ref int offset, int len)
		{
			int imax = 0;
			for (int i = offset; i < len; i++)
			{
				if (buf[i] == 58)
				{
					imax = buf[i + 3] + 7;
					if (checkFrame(buf, i, imax))
					{
						offset = i;
						return imax;
					}
				}
			}
			offset = len;
			return 0;
		}

		/// <summary>
		/// Builds a line of part name, time, label and each byte as two hex digits followed by a
		/// space, but adds it to msg only in debug mode.
		/// </summary>
		public void set_showbuf(string msg, byte[] buf, int offset, int len)
		{
			int i;
			string strval;
			strval = ipart.pname + DateTime.Now.ToLocalTime() + "--Msg: "+ msg;
			for (i = 0; i < len; i ++)
			{
				strval += string.Format("{0:X2}", buf[i + offset]);
				strval += " ";
			}
			if (gbdebug)
				setText(strval + "\n");
		}
		
		/// <summary>
		/// Writes the A0 11 frame with value 0x5AA5 straight to the DALI port, outside the transmit
		/// ring, then reads up to 8 bytes that are not used. txDali calls it when a framed command
		/// gets no reply at all.
		/// </summary>
		public void set_madc(PortDali portDali)
		{
			byte [] bufa = new byte [8];
			byte [] buf = new byte [32];
			byte [] bufrd = new byte [256];

			byte len = 0;
			uint reg1;
			
			len = 0;
			reg1 = 0x5aa5; 
			len = val2buf(bufa, len, 2, reg1);
			set_cmd(0xa0, 0x11, len, bufa, buf, out len, out byte send_max, portDali.portNo);  //AD
			// The start offset passed is len, which set_cmd has set to 0; the port byte is not sent.
			portDali.Write(buf, len, send_max - 1);
			Thread.Sleep(100);
			int num = portDali.Read(bufrd, 0, 8);
			Thread.Sleep(100);
		}

		/// <summary>
		/// Queues the same A0 11 frame with value 0x5AA5 as set_madc, but through the transmit ring
		/// for the given port.
		/// </summary>
		public void startCmdAck(int port)
		{
			byte [] bufa = new byte [8];
			byte [] buf = new byte [32];
			byte len = 0;
			byte send_max;
			uint reg1;
			reg1 = 0x5aa5;
			len = val2buf(bufa, len, 2, reg1);
			set_cmd(0xa0, 0x11, len, bufa, buf, out len, out send_max, port);
			sWrite(buf, len, send_max);
		}
		/// <summary>
		/// Returns the position of model mid in lmodel. A mid of 0 maps to 0, and an unknown mid
		/// gives -1, which makes command stop parsing and return 0.
		/// </summary>
		internal int mid2index(uint mid)
		{
			int tid = -1;
			if (mid == 0) return 0;
			foreach (Models md in lmodel)
			{
				if (md.mid == mid)
				{
					tid = lmodel.IndexOf(md);
					break;
				}
			}
			return tid;
		}

		/// <summary>
		/// Model for the current drv_xh selection, refreshed by updateMd. bDraw(nout, id) reads it
		/// without refreshing.
		/// </summary>
		private Models md;

		/// <summary>
		/// Loads the model selected in drv_xh, using 0 when nothing is selected, and returns the
		/// index it used.
		/// </summary>
		private int updateMd()
		{
			max_xh_num = lmodel.Count;
			int tdx = this.drv_xh.SelectedIndex;
			tdx = (tdx < 0) ? 0 : tdx;
			tdx = (tdx > this.max_xh_num) ? 1 : tdx;
			this.md = (Models)this.lmodel[tdx];
			return tdx;
		}

		/// <summary>
		/// Refreshes the model and reports whether it has at least id outputs; for example, a model
		/// with nout 2 gives true for ids 1 and 2.
		/// </summary>
		internal bool bDraw(int id)
		{
			updateMd();
			if (md != null)
				return md.nout >= id;
			else
				return false;
		}
		/// <summary>
		/// True only if the cached model's output count equals nout, as reported by the device, and
		/// covers id. It does not refresh the model, so updateMd or getNout must run first.
		/// </summary>
		internal bool bDraw(uint nout, int id)
		{
			if (md != null)
				return (md.nout == nout && md.nout >= id);
			else
				return false;
		}

		/// <summary>
		/// Output count of the selected model, or 1 if there is no model.
		/// </summary>
		internal uint getNout()
		{
			updateMd();
			if (this.md != null)
				return this.md.nout;
			else
				return 1;
		}

		/// <summary>
		/// Shows current only if the selected model has job 2; setOutV uses job 1 in the same way.
		/// </summary>
		internal void setOutC(String str)
		{
			updateMd();
			if (md.check_jobs(2))
			{
				this.outCurrent.Text = str;
			}
		}

		internal void setOutV(String str)
		{
			updateMd();
			if (md.check_jobs(1))
			{
				this.outVolts.Text = str;
			}
		}

		/// <summary>
		/// If the model lacks this measurement, power is computed from the displayed voltage and
		/// current. For example, 24 V and 1500 gives 24 * 1500 / 1000 = 36; the texts are formatted
		/// with a decimal, such as "  24.0".
		/// </summary>
		private void setOutP(uint p)
		{
			updateMd();
			if (md.check_jobs(3))
			{
				this.Pout.Text = Convert.ToString(p);
			}
			else
			{
				double tv = MyUtil.ToDouble(this.outVolts.Text);
				double ti = MyUtil.ToDouble(this.outCurrent.Text);
				int tp = (int)(tv * ti / 1000);
				this.Pout.Text = Convert.ToString(tp);
			}
		}

		/// <summary>
		/// Decodes a packed ratio into maxRio1/2/3 (chosen by id 3, 2, anything else) and rmin. For
		/// drivers where iver.highVerDrv(22) is true, bits 0-9 are the ratio, clamped to the
		/// control's range, and bits 10-15 are rmin. For older drivers, the high byte times 10 is
		/// the ratio and the low 6 bits are rmin. Example 0x1464: newer gives 100 and 5; older
		/// gives 0x14*10 = 200 and 0x24 = 36. getRatio builds the packed value.
		/// </summary>
		private void setRatio(uint u, int id)
		{
			uint tu;
			NumericUpDown mr;
			if (id == 3)
			{
				mr = maxRio3;
			}
			else if (id == 2)
			{
				mr = maxRio2;
			}
			else
			{ 
				mr = maxRio1;
			}
			if (iver.highVerDrv(22))
			{
				tu = u & 0x3ff;
				tu = (uint)((tu < mr.Minimum) ? mr.Minimum : tu);
				tu = (uint)((tu > mr.Maximum) ? mr.Maximum : tu);
				mr.Value = tu;
				tu = (u >> 10) & 0x3f;
				this.rmin.Value = tu;
			}
			else
			{
				tu = (byte)((u >> 8) & 0xff);
				tu *= 10;
				mr.Value = tu;
				tu = (byte)(u & 0x3f);
				this.rmin.Value = tu;
			}
		}
		/// <summary>
		/// Parses one received frame, shows its fields in the form, and returns the code of the
		/// request it answers, or 0 when it is not recognized or not acknowledged. Replies use odd
		/// or neighbouring cmd1 values: 3B answers 3A, A3 answers A2, A1 answers A0, 3D answers 3C.
		/// Many branches end in getRcmd, which matches against the pending command.
		/// </summary>
		public int command(byte[] buf, int index, int n)
		{
			int rc = 0;
			uint uint_data1 = 0;
			uint uint_data2 = 0;
			uint uint_data3 = 0;
			
			float fload = 0;
			float fout_current = 0;
			
			int i, id;
			
			String current = "";
			String vol = "";
			portNo = n;
			
			// The payload length seeds reallen, which buf2val decreases as fields are read.
			reallen = buf[index + CMD_LEN];
			// Decides once per frame whether parameter controls may be overwritten; mayUpdatePara
			// returns this result.
			setMayUpdatePara(n);

			// 3B replies fill one live value each, chosen by cmd2, and map to 0x3A00 | cmd2.
			if (buf[index + CMD_CMD1] == (byte)0x3b)
			{
				if (buf[index + CMD_CMD2] == (byte)0x00)
				{
					i =  index + 4;
					i = buf2val(buf, i, 2, out uint_data1);
					fload = uint_data1;
					setOutC(string.Format("{0,6:F1}", (fload)));
				}
				else if (buf[index + CMD_CMD2] == (byte)0x01)
				{
					i =  index + 4;
					i = buf2val(buf, i, 2, out uint_data1);
					fload = uint_data1;
					setOutV(string.Format("{0,6:F1}", (decimal)(fload )));
				}
				else if (buf[index + CMD_CMD2] == (byte)0x05)
				{
					i = index + 4;
					i = buf2val(buf, i, 1, out uint_data1);
					this.dimVal.Text = Convert.ToString(uint_data1);
					botp = 4;
				}
				else if (buf[index + CMD_CMD2] == (byte)0x12)
				{
					i = index + 4;
					i = buf2val(buf, i, 1, out uint_data1);
					this.drvTempature.Text = Convert.ToString(uint_data1);
				}
				else if (buf[index + CMD_CMD2] == (byte)0x13)
				{
					i = index + 4;
					i = buf2val(buf, i, 1, out uint_data1);
					this.lampsTempature.Text = Convert.ToString(uint_data1);
				}
				else if (buf[index + CMD_CMD2] == (byte)0x06)
				{
					i = index + 4;
					i = buf2val(buf, i, 2, out uint_data1);
					setOutP(uint_data1);
				}
				else if (buf[index + CMD_CMD2] == (byte)0x14)
				{
					i = index + 4;
					i = buf2val(buf, i, 3, out uint_data1);
					this.use_th.Text = Convert.ToString(uint_data1);
				}
				else if (buf[index + CMD_CMD2] == (byte)0x11)
				{
					// A 4-byte value and a 1-byte value combine as (A*256 + B)/1000; for example A
					// = 1, B = 0 gives 0.256.
					i = index + 4;
					i = buf2val(buf, i, 4, out uint_data1);
					fload = uint_data1;
                    i = buf2val(buf, i, 1, out uint_data1);
					fload = (fload * 256 + uint_data1) / 1000;
					this.use_cph.Text = Convert.ToString(fload); 
				}
				rc = 0x3a00 | buf[index+CMD_CMD2];
			} 
			else if ((buf[index+CMD_CMD1] == (byte)0x36) && (buf[index + CMD_CMD2] == (byte)0x0b))
			{
				// 36 0B reply: a 2-byte number and a 6-byte value shown as "number-" followed by
				// 16 hex digits; it answers 0x350B.
				i = index + 4;
                i = buf2val(buf, i, 2, out uint_data1);
                ulong bdata;
                i = buf2val(buf, i, 6, out bdata);
                this.jzinfoB.Text = Convert.ToString(uint_data1) + "-" + string.Format("{0:X16}", bdata) ;
				rc = 0x3500 | buf[index+CMD_CMD2];
			}
			//驱动信息数据
			else if (buf[index+CMD_CMD1] == (byte)0xa3) 
			{
				// Full driver block. The version byte at payload offset 16 and the model id at
				// offset 4 are read first, and reallen is restored after each, so the version text
				// is ready for setDimtype and the model is selected for the md-based checks.
				// Reading then starts again at offset 0 and goes forward, and each field is used
				// only while reallen shows it is present.
				if (buf[index+CMD_CMD2] == (byte)0x01) 
				{
					uint uint_dim = 0;
					// Payload offset 16 is frame index + 20; reallen++ gives back the byte this
					// early read used up.
					i = index + 20;
					if (reallen > 16)
					{
						i = buf2val(buf, i, 1, out uint_data1);
						this.reallen ++;
						fwversion.Text = iver.setnVerDrv((int)uint_data1); 
					}
					
					i = index +8;
					if (reallen > 4)
					{
						i = buf2val(buf, i, 2, out uint_data1);
						this.reallen += 2;
						if (mayUpdatePara())
						{
							this.max_xh_num = this.drv_xh.Items.Count;
							id = mid2index(uint_data1);
							if (id == -1)
							{
								// An unknown model id stops parsing here, so checkRbuf gets 0 and
								// reports no match.
								return 0;
							}
							this.drv_xh.SelectedIndex = id;
						}
					}

					i = index +4;
					if (reallen > 1)
					{
						i = buf2val(buf, i, 2, out uint_data1);
						if (mayUpdatePara())
						{
							this.setRatio(uint_data1, 1);
						}
					}

                    if (reallen > 0)
                    {
                        i = buf2val(buf, i, 1, out uint_dim);
						if (mayUpdatePara())
						{
							setDimtype(uint_dim, fwversion.Text);
						}
					}

					if (reallen > 0)
					{ 
						i = buf2val(buf, i, 1, out uint_data1);
						if (mayUpdatePara())
						{
							setDimCurve(uint_data1);
						}
					}

                    if (reallen > 1)
                    {
						i = buf2val(buf, i, 2, out uint_data1);
						if (mayUpdatePara())
						{
							this.max_xh_num = this.drv_xh.Items.Count;
							id = mid2index(uint_data1);
							if (id == -1)
							{
								return 0;
							}
							this.drv_xh.SelectedIndex = id;

						}
					}

					// Six bytes hold either a GTIN or, for models with job 32, a 2-byte
					// manufacturer id and a 4-byte device id.
					if (reallen > 5)
					{
						ulong bgtin;
						updateMd();
						if (this.md == null)
						{
							i = buf2val(buf, i, 6, out bgtin);
							if (mayUpdatePara())
							{
								this.drv_gtin.Text = Convert.ToString(bgtin);
							}
						}
						else
							if (md.check_jobs(32))
						{
							i = buf2val(buf, i, 2, out uint_data1);
							if (mayUpdatePara())
							{
								this.manId.Text = Convert.ToString(uint_data1);
							}
							i = buf2val(buf, i, 4, out uint_data1);
							if (mayUpdatePara())
							{
								this.devId.Text = Convert.ToString(uint_data1);
							}
						}
						else
						{
							i = buf2val(buf, i, 6, out bgtin);
							if (mayUpdatePara())
							{
								this.drv_gtin.Text = Convert.ToString(bgtin);
							}
						}
					}

					if (reallen > 1)
					{
						uint uret;
						i = buf2val(buf, i, 2, out uint_data1);
						// The converted value is in tenths; for example 245 is shown as "  24.5"
						// (width 6, one decimal).
						uret = MyFloat.float2volt(uint_data1, iver.highVerDrv(22));
						fout_current = uret;
						fout_current /= 10.0f;
						vol = string.Format("{0,6:F1}", (fout_current)); 
					}
					if (reallen > 1)
					{
						uint uret;
						i = buf2val(buf, i, 2, out uint_data2);
						uret = MyFloat.float2current(uint_data2, iver.highVerDrv(22));
						fout_current = uret;
						fout_current /= 10.0f;
						current = string.Format("{0,6:F1}", (fout_current));
						fload = fout_current;
					}

					if (reallen > 0)
					{
						i = buf2val(buf, i, 1, out uint_data1);
					}
					else
					{
						this.fwversion.Text = "";
					}

					if (reallen > 0)
					{
						i = buf2val(buf, i, 1, out uint_data1);

						// Mode byte 64 shows the bt_moso label and 128 shows the bt_user label;
						// setMode writes these same two values.
						if (uint_data1 == 64)
							label_mode.Text = MfRs.GetString("bt_moso.Text");
						if (uint_data1 == 128)
							label_mode.Text = MfRs.GetString("bt_user.Text");
					}
					else
					{
						label_mode.Text = "";
					}
					if (reallen > 0)
					{
						i = buf2val(buf, i, 1, out uint_data1);
						// A zero byte leaves the existing life, ipwm and npot texts unchanged.
						if (uint_data1 != 0)
							this.tb_life.Text = Convert.ToString(uint_data1);
					}
					if (reallen > 0)
					{
						i = buf2val(buf, i, 1, out uint_data1);
						if (uint_data1 != 0)
							this.tb_ipwm.Text = Convert.ToString(uint_data1);
					}
					if (reallen > 0)
					{
						i = buf2val(buf, i, 1, out uint_data1);
						// npot is shown times 10, so 12 is shown as 120.
						if (uint_data1 != 0)
							this.tb_npot.Text = Convert.ToString(uint_data1 * 10);
					}
					if (reallen > 1)
					{
						setPo(buf, ref i, 1);
					}
					if (reallen > 0)
					{
						i = buf2val(buf, i, 1, out uint_data1);
						if (mayUpdatePara())
							this.tb_adcdiv.Text = Convert.ToString(uint_data1);
					}
					if (reallen > 0)
					{
						i = buf2val(buf, i, 1, out uint_data1);
						if (mayUpdatePara())
							this.cb_adp.Checked = uint_data1 == 1;
					}
					// Enables or disables the max power controls based on the model's job 3 and
					// the part's job bit.
					setMaxPower(check_mvc());
					if (reallen > 3)
					{
						i = buf2val(buf, i, 4, out uint_data1);
						if (mayUpdatePara())
							this.tb_dsn.Text = string.Format("{0:X8}", uint_data1);
					}
					if (reallen > 1)
					{
						i = buf2val(buf, i, 2, out uint_data1);
						uint_data2 = MyFloat.float2power(uint_data1, iver.highVerDrv(22));
						// Input power is shown as 0 whenever the first output current was 0.
						if (fload == 0) uint_data2 = 0;
						this.inPower.Text = Convert.ToString(uint_data2);
					}
					// The optional byte that follows gives the number of outputs; without it only
					// output 1 is shown.
					if (reallen > 0)
					{
						i = buf2val(buf, i, 1, out uint_data3);
					}
					else
					{
						setOutV(vol);
						setOutC(current);
					}
					uint nout = getNout();
					// Values for outputs 2 and 3 follow only when the reported output count equals
					// the model's and iver.highVerDrv(47) is true. Voltages and currents of extra
					// outputs are added to the text with "_" between them, for example "  24.0_
					// 12.0".
					if ((uint_data3 == nout) && iver.highVerDrv(47))
					{
						if (bDraw(uint_data3, 2))
						{
							i = buf2val(buf, i, 2, out uint_data1);
							if (mayUpdatePara())
							{
								this.setRatio(uint_data1, 2);
							}
						}
						if (bDraw(uint_data3, 3))
						{
							i = buf2val(buf, i, 2, out uint_data1);
							if (mayUpdatePara())
							{
								this.setRatio(uint_data1, 3);
							}
						}
						if (reallen > 0)
						{
							setPo(buf, ref i, 2);
						}
						if (reallen > 0)
						{
							setPo(buf, ref i, 3);
						}
						if (bDraw(uint_data3, 2))
						{
							i = buf2val(buf, i, 2, out uint_data1);
							uint uret = MyFloat.float2volt(uint_data1, iver.highVerDrv(22));
							fout_current = uret;
							fout_current /= 10.0f;
							vol = vol + "_" + string.Format("{0,6:F1}", (fout_current));
						}
						if (bDraw(uint_data3, 3))
						{
							i = buf2val(buf, i, 2, out uint_data1);
							uint uret = MyFloat.float2volt(uint_data1, iver.highVerDrv(22));
							fout_current = uret;
							fout_current /= 10.0f;
							vol = vol + "_" + string.Format("{0,6:F1}", (fout_current));
						}
						setOutV(vol);
						if (bDraw(uint_data3, 2))
						{
							i = buf2val(buf, i, 2, out uint_data2);
							uint uret = MyFloat.float2current(uint_data2, iver.highVerDrv(22));
							fout_current = uret;
							fout_current /= 10.0f;
							current = current + "_" + string.Format("{0,6:F1}", (fout_current));
						}
						if (bDraw(uint_data3, 3))
						{
							i = buf2val(buf, i, 2, out uint_data2);
							uint uret = MyFloat.float2current(uint_data2, iver.highVerDrv(22));
							fout_current = uret;
							fout_current /= 10.0f;
							current = current + "_" + string.Format("{0,6:F1}", (fout_current));
						}
						setOutC(current);
					}
					else
					{
						setOutV(vol);
						setOutC(current);
					}

					// Logs part, time, port, NFC UID, firmware version and mode in one line.
					setText(ipart.pname + " " + DateTime.Now.ToLocalTime() + " " + getportn(n) + getUid() + MfRs.GetString("fw_ver") + fwversion.Text + " " + label_mode.Text + "\n");
					
					botp = 3;

				}
				else if (buf[index+CMD_CMD2] == (byte)0x1c)
				{
					i = index + 4;
					i = buf2val(buf, i, 1, out uint_data1);
					fwversion.Text = iver.setnVerDrv((int)uint_data1);
					// The version-only reply updates fwversion and is matched through getRcmd.
					return getRcmd(buf, index, ref rc);
				}
				else if (buf[index+CMD_CMD2] == (byte)0x1d)
				{
					i = index + 4;
					i = buf2val(buf, i, 2, out uint_data1);
					// Fields are read in this order: pin 2 bytes, footprint 1, flag 4, fade time
					// 1, DMX address 2.
					pinCode.Text = Convert.ToString(uint_data1);
					i = buf2val(buf, i, 1, out uint_data1);
					footPrint.Text = Convert.ToString(uint_data1);
					i = buf2val(buf, i, 4, out uint_data1);
					dmxFlag.Text = Convert.ToString(uint_data1);
					i = buf2val(buf, i, 1, out uint_data1);
					dmxFadeTime.Text = Convert.ToString(uint_data1);
					i = buf2val(buf, i, 2, out uint_data1);
					dmxAddress.Text = Convert.ToString(uint_data1);
					return getRcmd(buf, index, ref rc);
				}
				else if (buf[index + CMD_CMD2] == (byte)30)
				{
					i = index + 4;
					i = buf2val(buf, i, 2, out uint_data1);
					manId.Text = Convert.ToString(uint_data1);
					i = buf2val(buf, i, 4, out uint_data2);
					devId.Text = Convert.ToString(uint_data2);
					return getRcmd(buf, index, ref rc);
				}
				else if (buf[index+CMD_CMD2] == (byte)0x04)
				{
					i = index + 4;
					i = buf2val(buf, i, 1, out uint_data1);
					jiao_tr.Text = Convert.ToString(uint_data1);
					i = buf2val(buf, i, 2, out uint_data1);
					fload = (float)uint_data1;
					// The 2-byte values are shown times 8, so 125 is shown as 1000.
					fload *= 8.0f;
					jiao_rtr.Text = Convert.ToString(fload); 
					i = buf2val(buf, i, 2, out uint_data1);
					fload = (float)uint_data1;
					fload *= 8.0f;
					jiao_rsd.Text = Convert.ToString(fload); 
					return getRcmd(buf, index, ref rc);
				}
				else if (buf[index+CMD_CMD2] == (byte)0x06)
				{
					i = index + 4;
					i = buf2val(buf, i, 1, out uint_data1);
					jiao_tr2.Text = Convert.ToString(uint_data1);
					i = buf2val(buf, i, 2, out uint_data1);
					fload = (float)uint_data1;
					fload *= 8.0f;
					jiao_rtr2.Text = Convert.ToString(fload); 
					i = buf2val(buf, i, 2, out uint_data1);
					fload = (float)uint_data1;
					fload *= 8.0f;
					jiao_rsl.Text = Convert.ToString(fload);
					return getRcmd(buf, index, ref rc);
				}
				else if (buf[index+CMD_CMD2] == (byte)0x03)
				{
					i = index + 4;
					// The ten 2-byte table values are applied only when the payload has at least
					// 20 bytes; getRcmd still runs when it is shorter.
					if (reallen >= 10 * 2)
					{
						for (id = 0; id < 10; id ++)
						{
							TextBox tb = (TextBox)lkio[id];
							i = buf2val(buf, i, 2, out uint_data1);
							tb.Text = Convert.ToString(uint_data1);
						}
						botp = 15;
					}

					return getRcmd(buf, index, ref rc);
				}
				else if (buf[index + CMD_CMD2] == (byte)0x14)
				{
					i = index + 4;
					for (id = 0; id < 11; id ++)
					{
						TextBox tb = (TextBox)lir2p[id];
						i = buf2val(buf, i, 2, out uint_data1);
						// A zero entry is replaced by a default computed from 32768: entry 0 gets
						// 32768/20 = 1638, entry id gets 32768*id/10, for example 16384 for id 5.
						if (uint_data1 == 0)
						{
							uint_data1 = 32768;
							uint_data1 = (uint)(id == 0 ? uint_data1/20 : uint_data1 * id / 10);
						}
						tb.Text = Convert.ToString(uint_data1);
					}
				}
				else if (buf[index + CMD_CMD2] == (byte)0x19)
				{
					i = index + 4;
					// This table needs exactly 22 bytes: ten 2-byte values followed by a 2-byte
					// max input power.
					if (reallen == 10 * 2 + 2)
					{
						for (id = 0; id < 10; id ++)
						{
							TextBox tb = (TextBox)lkpi[id];
							i = buf2val(buf, i, 2, out uint_data1);
							tb.Text = Convert.ToString(uint_data1);
						}
						i = buf2val(buf, i, 2, out uint_data1);
						uint_data2 = MyFloat.float2power(uint_data1, iver.highVerDrv(22));
						this.maxPi.Text = Convert.ToString(uint_data2);
						botp = 18;
					}
				}
				else if (buf[index + CMD_CMD2] == (byte)0x1a)
				{
					i = index + 4;
					if (reallen >= 10 * 2)
					{
						for (id = 0; id < 10; id ++)
						{
							TextBox tb = (TextBox)lkpf[id];
							i = buf2val(buf, i, 2, out uint_data1);
							tb.Text = Convert.ToString(uint_data1);
						}
						botp = 19;
					}
					return getRcmd(buf, index, ref rc);
				}
				else if (buf[index + CMD_CMD2] == (byte)0x1b)
				{
					i = index + 4;
					if (reallen >= 10 * 2)
					{
						for (id = 0; id < 10; id ++)
						{
							TextBox tb = (TextBox)lkvi[id];
							i = buf2val(buf, i, 2, out uint_data1);
							tb.Text = Convert.ToString(uint_data1);
						}
						botp = 20;
					}
					return getRcmd(buf, index, ref rc);
				}
				else if (buf[index + CMD_CMD2] == (byte)0x02)
				{
					i = index + 4;
					if (reallen >= 10 * 2)
					{
						for (id = 0; id < 10; id ++)
						{
							TextBox tb = (TextBox)lkvo[id];
							i = buf2val(buf, i, 2, out uint_data1);
							tb.Text = Convert.ToString(uint_data1);
						}
						botp = 16;
					}
					return getRcmd(buf, index, ref rc);
				}
				else if (buf[index + CMD_CMD2] == 0x07)
				{
					i = index + 4;
					if (reallen >= 10 * 2)
					{
						for (id = 0; id < 10; id ++)
						{
							TextBox tb = (TextBox)lk10v[id];
							i = buf2val(buf, i, 2, out uint_data1);
							tb.Text = Convert.ToString(uint_data1);
						}
					}
					return getRcmd(buf, index, ref rc);
				}
				else if (buf[index + CMD_CMD2] == (byte)05)
				{
					i = index + 4;
					i = buf2val(buf, i, 1, out uint_data1);
					jiao_rcp.Text = Convert.ToString(uint_data1);
					i = buf2val(buf, i, 2, out uint_data1);
					fload = (float)uint_data1;
					jiao_ck.Text = Convert.ToString(fload); 
				}
				else if (buf[index+CMD_CMD2] == (byte)0x08)
				{
					i = index + 4;
					i = buf2val(buf, i, 1, out uint_data1);
					// Only the low 2 bits choose the signal voltage item and only the low bit
					// chooses the dimming direction, so out-of-range bytes still give a valid
					// index.
					signal_volts.SelectedIndex = (int)uint_data1 & 0x3; 
					i = buf2val(buf, i, 1, out uint_data1);
					dimming_dir.SelectedIndex = (int)uint_data1 & 0x1;
					i = buf2val(buf, i, 2, out uint_data1);
					dimVolts.Text = Convert.ToString(uint_data1);
					botp = 5;
				}
				else if (buf[index+CMD_CMD2] == (byte)0x0b)
				{
					i = index + 4;
					i = buf2val(buf, i, 1, out uint_data1);
					botpd.Checked = uint_data1 == 1;
					i = buf2val(buf, i, 1, out uint_data1);
					otp_T1.Text = Convert.ToString(uint_data1);
					i = buf2val(buf, i, 1, out uint_data1);
					otp_T2.Text = Convert.ToString(uint_data1);
					i = buf2val(buf, i, 1, out uint_data1);
					otp_outratio.Text = Convert.ToString(uint_data1); 
				}
				else if (buf[index + CMD_CMD2] == (byte)0x16)
				{
					// NTC reply: enable flag, two 2-byte resistance readings, output ratio, then,
					// if at least 4 bytes remain, B and Rt. Without them the B and Rt text boxes
					// are used. Each reading times 8 is turned into a temperature by MyRT.r2t with
					// Rt in ohms (Rt times 1000).
					uint ort3 = 100;
					int tb;
					int tr3;
					i = index + 4;
					i = buf2val(buf, i, 1, out uint_data1);
					botpl.Checked = uint_data1 == 1;
					i = buf2val(buf, i, 2, out uint_data2);
					i = buf2val(buf, i, 2, out uint_data3);
					i = buf2val(buf, i, 1, out ort3);
					ntc_outratio.Text = Convert.ToString(ort3);
					if (reallen > 3)
					{
						i = buf2val(buf, i, 2, out ort3);
						tb = (int)ort3;
						ntc_B.Text = Convert.ToString(tb);
						i = buf2val(buf, i, 2, out ort3);
						tr3 = (int)ort3 * 1000;
						ntc_Rt.Text = Convert.ToString(ort3);
					}
					else
					{
						tb = MyUtil.ToInt(ntc_B.Text);
						tr3 = MyUtil.ToInt(ntc_Rt.Text) * 1000;
					}

					int vr1 = (int)uint_data2 * 8;
					ntc_R1.Text = Convert.ToString(MyRT.r2t(vr1, tb, tr3));

					vr1 = (int)uint_data3 * 8;
					ntc_R2.Text = Convert.ToString(MyRT.r2t(vr1, tb, tr3));
				}
				else if (buf[index+CMD_CMD2] == (byte)0x0c)
				{
					// Driver temperature history: 3-byte hours, current and max temperature, 24
					// history bytes, max temperature hours and event count. Temperatures pass
					// through t2str, so values of 126 or more count as empty; history entries that
					// are empty store 0 in tld and are left out of cb_tlmaxd.
					i = index + 4;
					i = buf2val(buf, i, 3, out uint_data1);
					this.use_hour.Text = Convert.ToString(uint_data1);
					i = buf2val(buf, i, 1, out uint_data1);
					this.drv_tc.Text = t2str(uint_data1);
					i = buf2val(buf, i, 1, out uint_data1);
					this.drv_tcmax.Text = t2str(uint_data1);
					if (this.drv_tcmax.Text.Equals(""))
					{
						this.drv_tcmax.Text = this.drv_tc.Text;
					}
					this.cb_tlmaxd.Items.Clear();
					for (id = 0; id < 24; id ++)
					{
						string strval;
						i = buf2val(buf, i, 1, out uint_data1);
						strval = t2str(uint_data1);
						if (!strval.Equals(""))
						{
							this.tld[id] = (int)uint_data1;
							this.cb_tlmaxd.Items.Add(strval);
						}
						else
							this.tld[id] = 0;
					}
					if (this.cb_tlmaxd.Items.Count > 0)
						this.cb_tlmaxd.SelectedIndex = 0;
					i = buf2val(buf, i, 1, out uint_data1);
					this.drv_thmax.Text = t2str(uint_data1);
					i = buf2val(buf, i, 3, out uint_data1);
					// A 3-byte 0xFFFFFF means no value, so the previous text stays.
					if (uint_data1 < 0xffffff)
						this.h_dthmax.Text = Convert.ToString(uint_data1);
					if (this.drv_thmax.Text.Equals(""))
					{
						// With no valid max temperature, the first history entry, or else the max
						// temperature text, is shown, and the hours box shows the number of
						// history entries.
						this.drv_thmax.Text = (this.cb_tlmaxd.Items.Count > 0) ? (string)(this.cb_tlmaxd.Items[0]) : this.drv_tcmax.Text;
						this.h_dthmax.Text = Convert.ToString(this.cb_tlmaxd.Items.Count);
					}
					i = buf2val(buf, i, 3, out uint_data1);
					// Counts of 65535 or more are shown as "0".
					if (uint_data1 < 65535)
						this.num_dotp.Text = Convert.ToString(uint_data1);
					else
						this.num_dotp.Text = "0";
					botp = 1;
				}
				else if (buf[index+CMD_CMD2] == (byte)0x0d)
				{
					// Lamp history uses the same layout as 0x0C but with 2-byte resistance
					// readings. They are converted with whatever B and Rt the NTC boxes hold, such
					// as values filled by an earlier 0x16 reply.
					int tb = MyUtil.ToInt(ntc_B.Text);
					int trt = MyUtil.ToInt(ntc_Rt.Text) * 1000;

					i = index + 4;
					i = buf2val(buf, i, 3, out uint_data1);
					this.use_hour.Text = Convert.ToString(uint_data1);
					i = buf2val(buf, i, 2, out uint_data1);
					this.lamps_tc.Text = r2str(uint_data1, tb, trt);
					i = buf2val(buf, i, 2, out uint_data1);
					this.lamps_tcmax.Text = r2str(uint_data1, tb, trt);
					if (this.lamps_tcmax.Text.Equals(""))
					{
						this.lamps_tcmax.Text = this.lamps_tc.Text;
					}
					this.cb_tlmaxl.Items.Clear();
					for (id = 0; id < 24; id ++)
					{
						string strval;
						i = buf2val(buf, i, 2, out uint_data1);
						strval = r2str(uint_data1, tb, trt);
						if (!strval.Equals(""))
						{
							this.tll[id] = MyUtil.ToInt(strval);
							this.cb_tlmaxl.Items.Add(strval);
						}
						else
							this.tll[id] = 0;
					}
					if (this.cb_tlmaxl.Items.Count > 0)
						this.cb_tlmaxl.SelectedIndex = 0;
					i = buf2val(buf, i, 2, out uint_data1);
					this.lamps_thmax.Text = r2str(uint_data1, tb, trt);
					i = buf2val(buf, i, 3, out uint_data1);
					setlthmax(uint_data1);
					i = buf2val(buf, i, 3, out uint_data1);
					if (uint_data1 < 65535)
						this.num_lotp.Text = Convert.ToString(uint_data1);
					else
						this.num_lotp.Text = "0";
					botp = 2;
				}
				else if (buf[index+CMD_CMD2] == 0x09)
				{
					DateTimePicker tp;
					DateTime tdt;
					DateTime minDT;
					NumericUpDown tr;
					DateTimePicker tdp;
					
					// Schedule reply: 2-byte minutes for midnight, a timer type, seven pairs of
					// 2-byte minutes and a 1-byte level, then ref days, poth and ptma. Every time
					// is an offset in minutes from the picker in Lth[0]; for example 1020 is that
					// value plus 17 hours.
					bcheckdt = false;
					tp = (DateTimePicker) this.Lth[0];
					minDT = tp.Value;
					i = index + 4;
					i = buf2val(buf, i, 2, out uint_data1);
					tdt = minDT.AddMinutes(uint_data1);
					this.midnight.Value = tdt;
					i = buf2val(buf, i, 1, out uint_data1);
					// A timer type at or past the end of the list selects the last item.
					if (uint_data1 >= TimType.Items.Count)
					{ 
						this.TimType.SelectedIndex =TimType.Items.Count -1;
					}
					else
					{
						this.TimType.SelectedIndex = (int)uint_data1;
					}
					
					for (id = 1; id < 8; id ++)
					{
						tdp = (DateTimePicker) this.Lth[id];
						tr = (NumericUpDown) this.Ltr[id];
						i = buf2val(buf, i, 2, out uint_data1);
						i = buf2val(buf, i, 1, out uint_data2);
						// A time of 0 or 65535 ends the load early with 0xA209, leaving the later
						// entries unchanged and bcheckdt false.
						if (uint_data1 == 0 || uint_data1 == 65535)
						{
							rc = (0xa200 | buf[index+CMD_CMD2]);
							return rc;
						}
						tdt = minDT.AddMinutes(uint_data1);
						tdp.Value = tdt;
						// The level byte is halved with integer division, so 45 gives 22.
						tr.Value = Convert.ToDecimal(uint_data2 / 2);
					}

					i = buf2val(buf, i, 1, out uint_data1);
					// Ref days are clamped into the control's range, not rejected.
					if (uint_data1 > refDays.Maximum) uint_data1 = (uint) refDays.Maximum;
					if (uint_data1 < refDays.Minimum) uint_data1 = (uint) refDays.Minimum;
					refDays.Value = Convert.ToDecimal(uint_data1);
					i = buf2val(buf, i, 2, out uint_data1);
					this.poth.Text = Convert.ToString(uint_data1);
					i = buf2val(buf, i, 2, out uint_data1);
					this.ptma.Text = Convert.ToString(uint_data1);
					bcheckdt = true;
					botp = 6;

				}
				else if (buf[index+CMD_CMD2] == (byte)0x0A)
				{
					NumericUpDown tr;
					NumericUpDown tp;
					i = index + 4;
					i = buf2val(buf, i, 1, out uint_data1);
					// Flag followed by fourteen pairs of 1-byte values; setval ignores values
					// outside a control's range instead of throwing.
					blac.Checked = uint_data1 == 1;
					for (id = 0; id < 14; id ++)
					{
						tp = (NumericUpDown) this.Lact[id];
						tr = (NumericUpDown) this.Lacr[id];

						i = buf2val(buf, i, 1, out uint_data1);
						setval(tp, uint_data1);

						i = buf2val(buf, i, 1, out uint_data1);
						setval(tr, uint_data1);
					}
					i = buf2val(buf, i, 3, out uint_data1);
					this.use_hour_lac.Text = Convert.ToString(uint_data1);
					botp = 7;
				}
				else if ((buf[index+CMD_CMD2] == (byte)0x17))
				{
					// 0x17 maps to 0xA417 at once, without changing any control.
					rc = (0xa400 | buf[index+CMD_CMD2]);
					return rc;
				}
				// Other A3 replies answer the A2 read of the same cmd2.
				rc = 0xa200 | buf[index + CMD_CMD2];
			}
			else if (buf[index+CMD_CMD1] == (byte)0xa1)
			{
				// A1 replies are acknowledgements of A0 writes. They count only when the first
				// payload byte is 0x55, and some also set botp.
				if (buf[index+CMD_CMD2] == (byte)0x01)
				{
					if (buf[index + 4] == (byte) 0x55)
					{
						botp = 11;
						rc = 0xa0 * 256 + buf[index + CMD_CMD2];
					}
				}
				else if (buf[index + CMD_CMD2] == 0x10)
				{ //reset
					if (buf[index + 4] == 0x55)
					{
						botp = 12;
						rc = 0xa0 * 256 + buf[index + CMD_CMD2];
					}
				}
				else if (buf[index + CMD_CMD2] == 0x00)
				{
					if (buf[index + 4] == 0x55)
					{
						botp = 10;
						rc = 0xa0 * 256 + buf[index + CMD_CMD2];
					}
				}
				else if (buf[index + CMD_CMD2] == 0x14)
				{
					if (buf[index + 4] == 0x55)
					{
						botp = 17;
						rc = 0xa0 * 256 + buf[index + CMD_CMD2];
					}
				}
				else if (buf[index + CMD_CMD2] == 0x0e)
				{
					if (buf[index + 4] == 0x55)
					{
						botp = 17;
						rc = 0xa0 * 256 + buf[index + CMD_CMD2];
					}
				}
				else 
				{
					if (buf[index + 4] == 0x55)
					{
						rc = 0xa0 * 256 + buf[index + CMD_CMD2];
					}
				}
			}
			else if ((buf[index+CMD_CMD1] == (byte)0x3d) && (buf[index+CMD_CMD2] == (byte)0x00))
			{
				// 3D 00 maps to 0x3C00 only with a 0x55 ack, but botp is set to 4 either way.
				if (buf[index + 4] == 0x55)
				{
					rc = 0x3c * 256 + buf[index+CMD_CMD2];
				}

				botp = 4;
			}
			else
			{
				// Any other reply whose first payload byte is 0x55 is returned with its own code.
				if (buf[index + 4] == 0x55)
				{
					rc = (int)buf[index+CMD_CMD1] * 256 + (int)buf[index+CMD_CMD2];
				}

			}
				
			return rc;
		}

		/// <summary>
		/// Shows the lamp max temperature hours only when they are below the total use hours and a
		/// lamp max temperature exists. Otherwise the first lamp history entry, or the lamp max
		/// temperature, is shown with the number of history entries.
		/// </summary>
		private void setlthmax(uint uint_data1)
		{
			int use_hourval = MyUtil.ToInt(use_hour.Text);

			if ((uint_data1 < use_hourval) && !this.lamps_thmax.Text.Equals(""))
			{
				this.h_lthmax.Text = Convert.ToString(uint_data1);
			}
			else
			{
				this.h_lthmax.Text = "";
			}

			if (this.h_lthmax.Text.Equals(""))
			{
				this.lamps_thmax.Text = (this.cb_tlmaxl.Items.Count > 0) ? (string)(this.cb_tlmaxl.Items[0]) : this.lamps_tcmax.Text;
				this.h_lthmax.Text = Convert.ToString(this.cb_tlmaxl.Items.Count);
			}
		}

		/// <summary>
		/// Reads one 2-byte power value for output id (3, 2, or 1 for anything else), clamped to
		/// that control's range. If the model has fewer than id outputs, nothing is read, so i does
		/// not move.
		/// </summary>
		void setPo(byte[] buf, ref int i, int id)
		{
			uint uint_data1;
			uint uint_data2;

			NumericUpDown mp;

			if (id == 3)
			{
				mp = maxPo3;
			}
			else if (id == 2)
			{
				mp = maxPo2;
			}
			else
			{ 
				mp = maxPo1;
			}
			if (!bDraw(id)) return;

			i = buf2val(buf, i, 2, out uint_data1);
			uint_data2 = MyFloat.float2power(uint_data1, iver.highVerDrv(22));
			
			uint_data2 = (uint)((uint_data2 > mp.Maximum)? mp.Maximum : uint_data2);
			uint_data2 = (uint)((uint_data2 < mp.Minimum)? mp.Minimum : uint_data2);
            if (mayUpdatePara())
            {
                mp.Value = uint_data2;            
			}
		}

		/// <summary>
		/// Turns a resistance reading into temperature text: the reading times 8 with the given B
		/// and Rt through MyRT.r2t; 65535 gives an empty string.
		/// </summary>
		private string r2str(uint uint_data1, int vb, int vrt)
		{
			string str = "";

			if (uint_data1 != 65535)
			{
				int vr3 = (int) uint_data1 * 8;
				int vrs = MyRT.r2t(vr3, vb, vrt);
				str = Convert.ToString(vrs);
			}
			return str;
		}

		/// <summary>
		/// Values below 126 become text and anything higher becomes empty; for example 125 gives
		/// "125" and 126 gives "".
		/// </summary>
		private string t2str(uint uint_data1)
		{
			string str = "";

			if (uint_data1 < (50 + 76)) str = Convert.ToString(uint_data1);
				
			return str;
		}

		/// <summary>
		/// Without job 3 on the model, the adaptive checkbox and the three max power controls are
		/// disabled. With it, they are enabled only if the part has job bit 0x40000000000;
		/// otherwise their state is left as it was.
		/// </summary>
		private void setMaxPower(bool p)
			{
				if (!p)
				{
					cb_adp.Enabled = false;
					maxPo1.Enabled = false;
					maxPo2.Enabled = false;
					maxPo3.Enabled = false;
				}
				else
				{ 
					if (this.ipart.check_jobs(0x40000000000UL))
					{
						cb_adp.Enabled = true;
						maxPo1.Enabled = true;
						maxPo2.Enabled = true;
						maxPo3.Enabled = true;
					}
				}
			
		}

		/// <summary>
		/// When false, command reads the parameter fields of a reply but does not write them into
		/// the editable controls.
		/// </summary>
		public bool bmayUpdatePara { get => bv; set => bv = value; }
		bool bv;
		
	private bool mayUpdatePara()
		{
			return bmayUpdatePara;
		}


		/// <summary>
		/// Parameter updates are allowed unless frame port n is an NFC port whose sta_setAll is
		/// STA_SET_ALL_WAIT.
		/// </summary>
		private bool setMayUpdatePara(int n)
		{
			bmayUpdatePara = true;
			if (MyPort.CheckFind(lport, MyStr.nfcPortKey))
				foreach(PortNfc portNfc in lnfc)
			{
				if (n == portNfc.portNo)
				{
					bmayUpdatePara = (portNfc.sta_setAll != enum_state.STA_SET_ALL_WAIT);
					break;
				}
			}
			return bmayUpdatePara;
		}
		/// <summary>
		/// Sets the same state on every NFC port.
		/// </summary>
		public void setStaSetAll(enum_state sta)	
		{
			if (MyPort.CheckFind(lport, MyStr.nfcPortKey))
			foreach (PortNfc portNfc in lnfc)
			{
				portNfc.sta_setAll = sta;
			}
		}

		/// <summary>
		/// Matches a reply to the pending command by clearing the low bit of cmd1 and then the low
		/// two bits. For example A3 01 is tried as A2 01 and then as A0 01. If neither matches
		/// send_cmd, the A0-style code goes into rcmd and is returned.
		/// </summary>
		private int getRcmd(byte[] buf, int index, ref int rcmd)
		{
			byte cmd1 = buf[index + CMD_CMD1];
			byte cmd2 = buf[index + CMD_CMD2];
			cmd1 &= 0xfe;
			
			
			if (cmpCmd(this.send_cmd, cmd1, cmd2)) return this.send_cmd;
			cmd1 &= 0xfc;
			if (cmpCmd(this.send_cmd, cmd1, cmd2)) return this.send_cmd;

			rcmd = (cmd1 << 8) + cmd2;

			return rcmd;
		}

		/// <summary>
		/// True if the selected model has job 3; setOutP computes power locally when it does not.
		/// </summary>
		private bool check_mvc()
		{
			updateMd();
			bool bret = this.md.check_jobs(3);
			
			return bret;
		}

		public bool cmpCmd(int dcmd, byte p1, byte p2)
		{

			uint cmd = (uint)(p1 << 8) | p2;

			return ((int)cmd == dcmd);
		}

		/// <summary>
		/// Sets the control only when the value lies inside its Minimum and Maximum.
		/// </summary>
		private void setval(NumericUpDown nudt, uint uint_data)
			{
			if ((uint_data >= nudt.Minimum) && (uint_data <= nudt.Maximum))
					{
						nudt.Value = Convert.ToDecimal(uint_data);
					}
			}


		/// <summary>
		/// Reading times 8, capped at 100000; for example 20000 gives 100000.
		/// </summary>
		private static uint getResi(uint uint_data1)
		{
			uint tmp = uint_data1 * 8;
			uint tmpmax = 100000;
			return (tmp > tmpmax) ? tmpmax : tmp;
		}

		/// <summary>
		/// An empty firmware version text selects the older dim type numbering.
		/// </summary>
		private void setDimtype(uint uint_dimtype, string ver)
		{
			if ("".Equals(ver))
			{
				setoldDimtype(uint_dimtype);
			}
			else
			{
				setDimtype(uint_dimtype);
			}
		}

		/// <summary>
		/// Only the low bit counts: 1 selects the Linear item and 0 the Logistic item, looked up by
		/// their resource text. If the text is not in the list, the selection is left as it was.
		/// </summary>
		private void setDimCurve(uint uint_data1)
		{
			int x = (int)uint_data1 & 0x1;
			if (x == 1)
				{
				x = dimCurve.Items.IndexOf(MfRs.GetString("Linear"));
			}
			else if (x == 0)
			{
				x = dimCurve.Items.IndexOf(MfRs.GetString("Logistic"));
			}
			else
			{ 
				x = -1;
			}
			if (x!= -1) dimCurve.SelectedIndex = x;
		}

		/// <summary>
		/// Older numbering: 0, 1, 2 and 3 map to the Dimming, AstroDim, NB_Dim and DALI items;
		/// other values leave the selection as it was.
		/// </summary>
		private void setoldDimtype(uint uint_data1)
		{
			int x = (int)uint_data1;
			if (x == 0)
			{
				x = dimtype.Items.IndexOf(MfRs.GetString("Dimming"));
			}
			else if (x == 2)
			{ 
				x = dimtype.Items.IndexOf(MfRs.GetString("NB_Dim"));
			}
			else if (x == 1)
			{ 
				x = dimtype.Items.IndexOf(MfRs.GetString("AstroDim"));
			}
			else if (x == 3)
			{
				x = dimtype.Items.IndexOf(MfRs.GetString("DALI"));
			}
			else
			{ 
				x = -1;
			}
			if (x != -1) dimtype.SelectedIndex = x;
		}

		/// <summary>
		/// Newer numbering: 1, 2, 4, 16, 17, 18 and 20 map to the items named in each branch; other
		/// values leave the selection as it was.
		/// </summary>
		private void setDimtype(uint uint_data1)
		{
			int x = (int)uint_data1;
			if (x == 1)
			{
				x = dimtype.Items.IndexOf(MfRs.GetString("Dimming"));
			}
			else if (x == 2)
			{ 
				x = dimtype.Items.IndexOf(MfRs.GetString("NB_Dim"));
			}
			else if (x == 16)
			{ 
				x = dimtype.Items.IndexOf(MfRs.GetString("AstroDim"));
			}
			else if (x == 4)
			{
				x = dimtype.Items.IndexOf(MfRs.GetString("DALI"));
			}
			else if (x == 20)
			{
				x = dimtype.Items.IndexOf(MfRs.GetString("Timing_DALI"));
			}
			else if (x == 17)
			{
				x = dimtype.Items.IndexOf(MfRs.GetString("Timing_Signal"));
			}
			else if (x == 18)
			{
				x = dimtype.Items.IndexOf(MfRs.GetString("Timing_NB"));
			}
			else
			{ 
				x = -1;
			}
			if (x != -1) dimtype.SelectedIndex = x;
		}

		/// <summary>
		/// Queues an A5 frame of four 3-byte groups, the first carrying c. cmd2 is the group count,
		/// 12/3 = 4.
		/// </summary>
		internal void set_dim_cure(byte c, int port)
		{
			byte[] temp_buf = new byte [16];
			byte[] send_data = new byte [30];
			byte send_num = 0;
			byte send_max = 0;

			temp_buf[send_num++] = (byte)0xa3;
			temp_buf[send_num++] = c;
			temp_buf[send_num++] = 0;
			temp_buf[send_num++] = (byte)0xc1;
			temp_buf[send_num++] = 6; 
			temp_buf[send_num++] = 0; 
			temp_buf[send_num++] = 0xff; 
			temp_buf[send_num++] = 0xe3; 
			temp_buf[send_num++] = 0; 
			temp_buf[send_num++] = 0xff; 
			temp_buf[send_num++] = 0xe3; 
			temp_buf[send_num++] = 0; 

			byte send_len;

			send_len = (byte)((send_num) / 3);
			set_cmd(0xa5, send_len, send_num, temp_buf, send_data, out send_num, out send_max, port);

			sWrite(send_data, 0, send_max);

		}

		/// <summary>
		/// With a DALI port present, queues an A5 frame of two identical groups addressed to 0xFF.
		/// Otherwise it queues A0 18 with no payload; null is allowed for vbuf because a zero
		/// length copies nothing.
		/// </summary>
		public void dali_reset(int port)
		{
			byte[] temp_buf = new byte [16];
			byte[] temp_buf1 = new byte [30];
			byte temp_len = 0, temp_len1 = 0;
			if (MyPort.CheckFind(lport, MyStr.daliPortKey))
			{
				temp_len = 0;
				temp_buf[temp_len++] = 0xff;
				temp_buf[temp_len++] = 0x20;
				temp_buf[temp_len++] = 0x00;
				temp_buf[temp_len++] = 0xff;
				temp_buf[temp_len++] = 0x20;
				temp_buf[temp_len++] = 0x00;
				byte len = (byte)((temp_len) / 3);
				set_cmd(0xA5, len, temp_len, temp_buf, temp_buf1, out temp_len, out temp_len1, port);
				sWrite(temp_buf1, 0, temp_len1);
			}
			else 
			{
				temp_len = 0;
				set_cmd(0xA0, 0x18, 0, null, temp_buf1, out temp_len, out temp_len1, port);
				sWrite(temp_buf1, 0, temp_len1);
			}
		}

		/// <summary>
		/// Queues three groups: one carrying val, then the same 0xFF group twice, so cmd2 is 3.
		/// set_dali_min and setFadeTime build the same shape with a different command byte.
		/// </summary>
		public void set_dali_max(byte val, int port)
		{
			byte[] temp_buf = new byte [16];
			byte[] temp_buf1 = new byte [30];
			byte temp_len = 0, temp_len1 = 0;
			temp_len = 0;
			temp_buf[temp_len++] = 0xa3;
			temp_buf[temp_len++] = val;
			temp_buf[temp_len++] = 0x00;
			temp_buf[temp_len++] = 0xff;
			temp_buf[temp_len++] = 0x2A;
			temp_buf[temp_len++] = 0x00;
			temp_buf[temp_len++] = 0xff;
			temp_buf[temp_len++] = 0x2A;
			temp_buf[temp_len++] = 0x00;
			byte len = (byte)((temp_len) / 3);
			set_cmd(0xA5, len, temp_len, temp_buf, temp_buf1, out temp_len, out temp_len1, port);
			sWrite(temp_buf1, 0, temp_len1);
		}

		public void set_dali_min(byte val, int port)
		{
			byte[] temp_buf = new byte [16];
			byte[] temp_buf1 = new byte [30];
			byte temp_len = 0, temp_len1 = 0;
			temp_len = 0;
			temp_buf[temp_len++] = 0xa3;
			temp_buf[temp_len++] = val;
			temp_buf[temp_len++] = 0x00;
			temp_buf[temp_len++] = 0xff;
			temp_buf[temp_len++] = 0x2B;
			temp_buf[temp_len++] = 0x00;
			temp_buf[temp_len++] = 0xff;
			temp_buf[temp_len++] = 0x2B;
			temp_buf[temp_len++] = 0x00;
			byte len = (byte)((temp_len) / 3);
			set_cmd(0xA5, len, temp_len, temp_buf, temp_buf1, out temp_len, out temp_len1, port);
			sWrite(temp_buf1, 0, temp_len1);
		}

		/// <summary>
		/// Takes the port number from the text of comboBox1 by removing the first port-type key it
		/// contains. A text without a key, or one that does not parse, gives 0.
		/// </summary>
		private int getPortNo()
		{
			int nPort = 0;
			try
			{
				string str;
				if (this.comboBox1.Text.Contains(MyStr.daliPortKey))
				{
					str = this.comboBox1.Text.Replace(MyStr.daliPortKey, "");
					nPort = Int32.Parse(str);
				}
				else
					if (this.comboBox1.Text.Contains(MyStr.nfcPortKey))
				{
					str = this.comboBox1.Text.Replace(MyStr.nfcPortKey, "");
					nPort = Int32.Parse(str);
				}
				else
						if (this.comboBox1.Text.Contains(MyStr.serialPortKey))
				{
					str = this.comboBox1.Text.Replace(MyStr.serialPortKey, "");
					nPort = Int32.Parse(str);
				}
				else
						if (this.comboBox1.Text.Contains(MyStr.dmxPortKey))
				{
					str = this.comboBox1.Text.Replace(MyStr.dmxPortKey, "");
					nPort = Int32.Parse(str);
				}
			}
			catch (Exception)
			{
			}
			return nPort;
		}

		public void set_dali_dim(byte val)
		{
			int nPort = getPortNo();

			set_dali_dim(val, nPort);
		}

		/// <summary>
		/// Queues a single group (0xFE, val, 0), so cmd2 is 1.
		/// </summary>
		public void set_dali_dim(byte val, int port)
		{
			byte[] temp_buf = new byte [16];
			byte[] temp_buf1 = new byte [30];
			byte temp_len = 0, temp_len1 = 0;
			temp_len = 0;
			temp_buf[temp_len++] = 0xfe;
			temp_buf[temp_len++] = val;
			temp_buf[temp_len++] = 0x00;
			byte len = (byte)((temp_len) / 3);
			set_cmd(0xa5, len, temp_len, temp_buf, temp_buf1, out temp_len, out temp_len1, port);
			sWrite(temp_buf1, 0, temp_len1);
		}

		/// <summary>
		/// Builds the same single-group A5 frame as set_dali_dim; sendCmd picks the port by number.
		/// </summary>
		public void set_dmx_dim(byte val, int port)
		{
			byte[] temp_buf = new byte [16];
			byte[] temp_buf1 = new byte [30];
			byte temp_len = 0, temp_len1 = 0;
			temp_len = 0;
			temp_buf[temp_len++] = 0xfe;
			temp_buf[temp_len++] = val;
			temp_buf[temp_len++] = 0x00;
			byte len = (byte)((temp_len) / 3);
			set_cmd(0xa5, len, temp_len, temp_buf, temp_buf1, out temp_len, out temp_len1, port);
			sWrite(temp_buf1, 0, temp_len1);
		}

		/// <summary>
		/// Queues the one group that set_dali_ack recognizes, so the reply byte ends up in
		/// dimDaliVal.
		/// </summary>
		public void get_dali_dim(int port)
		{
			byte[] temp_buf = new byte [16];
			byte[] temp_buf1 = new byte [30];
			byte temp_len = 0, temp_len1 = 0;
			temp_len = 0;
			temp_buf[temp_len++] = 0xff;
			temp_buf[temp_len++] = 0xa0;
			temp_buf[temp_len++] = 0x01;
			byte len = (byte)((temp_len) / 3);
			set_cmd(0xa5, len, temp_len, temp_buf, temp_buf1, out temp_len, out temp_len1, port);
			sWrite(temp_buf1, 0, temp_len1);
		}

		/// <summary>
		/// Queues A0 10 with a 4-byte payload: the 2-byte value 0xA55A followed by the 2-byte mask.
		/// </summary>
		public void set_reset_data(int mask, int port)
		{
			byte[] temp_buf = new byte [8];
			byte[] temp_buf1 = new byte [32];
			byte temp_len = 0, temp_len1 = 0;
			temp_len = 0;
			uint reg = 0xa55a;
			temp_len = val2buf(temp_buf, temp_len, 2, reg);
			reg = (uint)mask;
			temp_len = val2buf(temp_buf, temp_len, 2, reg);
			
			set_cmd(0xa0, 0x10, temp_len, temp_buf, temp_buf1, out temp_len, out temp_len1, port);
			sWrite(temp_buf1, 0, temp_len1);
		}

		/// <summary>
		/// Mode 0 sends mask 128 (the value of FRAME_MAX_LEN) and any other mode sends 64, the mode
		/// values command shows as bt_user and bt_moso.
		/// </summary>
		public void setMode(int mode, int port)
		{
			if (mode == 0)
			{
				this.set_reset_data(FRAME_MAX_LEN, port);
			}
			else
			{ 
				set_reset_data(64, port);
			}
		}

		/// <summary>
		/// Returns the GTIN of model mid in lmodel and true, or 0 and false if it is not listed.
		/// </summary>
		internal bool getGTIN(uint uint_mid, out ulong gtin)
		{
			for (int i = 0; i < this.lmodel.Count; i ++)
			{
				Models md = (Models)lmodel[i];
				if (md.mid ==uint_mid)
				{
					gtin = md.gtin;
					return true;
				}
			}
			gtin = 0;
			return false;
		}

		/// <summary>
		/// Packs rmax and the model's rmin in the layout setRatio decodes. For newer drivers: rmax
		/// in bits 0-9 and rmin in bits 10-15, so 100 and 5 give 0x1464. For older drivers:
		/// rmax/10, rounded half away from zero, in the high byte and rmin in the low byte, so 100
		/// and 5 give 0x0A05.
		/// </summary>
		internal uint getRatio(uint mid, uint rmax)
		{
			uint copbyte;
			uint imin = getRmin(mid);
			copbyte = rmax;
			if (iver.highVerDrv(22))
			{
				copbyte = ((rmax & (uint)0x3ff) | ((imin & 0x3f)<< 10));
			}
			else
			{
				copbyte = (uint)Math.Round(rmax / 10.0, 0, MidpointRounding.AwayFromZero);
				copbyte = ((copbyte & 0xff) << 8) | (imin & 0xff);
			}
			return copbyte;
		}

		/// <summary>
		/// Minimum ratio of model mid, or 5 when the model is not listed.
		/// </summary>
		private uint getRmin(uint mid)
		{
			for (int i = 0; i < this.lmodel.Count; i ++)
			{
				Models md = (Models)lmodel[i];
				if (md.mid ==mid)
				{
					return (uint)(md.rmin);
				}
			}
			return 5;
		}
		/// <summary>
		/// Keeps a schedule picker in order once bcheckdt is set; before that it returns dti
		/// unchanged. When dti is at 23 h and the picker is at 0 h on the same day, the picker
		/// moves forward a day; the opposite case moves it back a day. Otherwise the picker is
		/// clamped to dt1..dt2; for example, 17:30 with dt1 at 18:00 becomes 18:00.
		/// </summary>
		public DateTime cmpDatetime(DateTimePicker dtp, DateTime dt1, DateTime dt2, DateTime dti)
		{
			DateTime tr = dtp.Value;
			int im = getMinute(tr, dt1);
			int ix = getMinute(dt2, tr);
			if (!bcheckdt)
			{
				return dti;
			}
			if ((dti.Hour == 23) && (tr.Hour == 0) && (dti.Day == tr.Day))
			{
				tr = tr.AddDays(1);
				dtp.Value = tr;
			}
			else if ((dti.Hour == 0) && (tr.Hour == 23) && (dti.Day == tr.Day))
			{
				tr = tr.AddDays(-1);
				dtp.Value = tr;
			}
			else
			{
				if (im < 0)
				{
					tr = dt1;
					dtp.Value = tr;
				}
				if (ix < 0)
				{
					tr = dt2;
					dtp.Value = tr;
				}
			}
			return tr;
		}

		/// <summary>
		/// Whole minutes from date1 to date2, truncated; negative when date2 is earlier.
		/// </summary>
		private static int getMinute(DateTime date2, DateTime date1)
		{
			TimeSpan diffTime = (date2 - date1);
			return (int)diffTime.TotalMinutes;
		}

		public void setFadeTime(byte val, int port)
		{
			byte[] temp_buf = new byte [16];
			byte[] temp_buf1 = new byte [30];
			byte temp_len = 0, temp_len1 = 0;
			temp_len = 0;
			temp_buf[temp_len++] = 0xa3;
			temp_buf[temp_len++] = val;
			temp_buf[temp_len++] = 0x00;
			temp_buf[temp_len++] = 0xff;
			temp_buf[temp_len++] = 0x2e;
			temp_buf[temp_len++] = 0x00;
			temp_buf[temp_len++] = 0xff;
			temp_buf[temp_len++] = 0x2e;
			temp_buf[temp_len++] = 0x00;
			byte len = (byte)((temp_len) / 3);
			set_cmd(0xa5, len, temp_len, temp_buf, temp_buf1, out temp_len, out temp_len1, port);
			sWrite(temp_buf1, 0, temp_len1);
		}

		/// <summary>
		/// With no buffer, queues the frame. Otherwise appends send_max bytes at offset and returns
		/// the new offset, so several frames can be packed one after another.
		/// </summary>
		public int writeCmd(byte[] buf, int offset, byte[] send_buf, byte send_max)
		{
			if (buf == null)
			{
				sWrite(send_buf, 0, send_max);
			}
			else
			{
				for (int i = 0; i < send_max; i ++)
				{
					buf[offset ++] = send_buf[i];
				}
			}
			return offset;
		}
	
		public enum_state sta_setAll;
		/// <summary>
		/// Payload bytes not yet read in the frame being parsed; command, getDrvVer and getDrvXh
		/// reset it, and buf2val decreases it.
		/// </summary>
		private int reallen;

		/// <summary>
		/// Reads only the version byte at payload offset 16 of a driver block, or returns 0 if the
		/// payload is too short. It resets reallen as a side effect.
		/// </summary>
		internal byte getDrvVer(byte[] buf, int index, int len)
		{
			uint ver = 0;
			int i = index + 20;
			reallen = buf[index + CMD_LEN];
			if (reallen > 16)
			{
				i = buf2val(buf, i, 1, out ver);
			}
			return (byte)ver;
		}

		/// <summary>
		/// Reads only the 2-byte model id at payload offset 4 of a driver block, or returns 0 if
		/// the payload is too short. It resets reallen as a side effect.
		/// </summary>
		internal uint getDrvXh(byte[] buf, int index, int len)
		{
			uint dxh= 0;
			int i = index + 8;
			reallen = buf[index + CMD_LEN];
			if (reallen > 4)
			{
				i = buf2val(buf, i, 2, out dxh);
			}
			return dxh;
		}

		/// <summary>
		/// Runs the DALI port's adjustment and, on success, writes its two results into the top
		/// bytes of the hex number in tb_dsn while keeping the low 16 bits. For example "0000ABCD"
		/// with 0x12 and 0x34 becomes "1234ABCD". If the text is not hex, the exception is written
		/// to Debug and the text stays the same, but true is still returned.
		/// </summary>
		public bool adjustDali(int port0)
		{
			bool bret = false;
			int index;
			sbyte me = 0;
			sbyte mi = 0;
			try
			{
				if (MyPort.CheckFind(lport, MyStr.daliPortKey))
				{

					index = port0 - ldali[0].portNo;
					if ((index < ldali.Count) && (index > -1))
					{
						PortDali portDali;
						portDali = (PortDali)ldali[index];
						if (portDali != null)
						{
							uint dsn0;
							uint dat0;
							bret = portDali.adjustDali(ref me, ref mi);
							if (bret)
							{
								dsn0 = uint.Parse(tb_dsn.Text, System.Globalization.NumberStyles.HexNumber); //16进制转换
								dsn0 &= 0xffff;
								dat0 = (byte)me;
								dat0 <<= 24;
								dsn0 |= dat0;
								
								dat0 = (byte)mi;
								dat0 <<= 16;
								dsn0 |= dat0;

								tb_dsn.Text = string.Format("{0:X8}", dsn0);
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				Debug.Write(exc.Message);
			}
			return bret;
		}
		/// <summary>
		/// Reports whether the DALI port with number port0 has a driver; any other port number, or
		/// an exception, gives false.
		/// </summary>
		public bool hasDriver(int port0)
		{
			bool bret = false;
			try
			{
				if (MyPort.CheckFind(lport, MyStr.daliPortKey))
				{

					int index = port0 - ldali[0].portNo;
					if ((index < ldali.Count) && (index > -1))
					{
						PortDali portDali;
						portDali = (PortDali)ldali[index];
						if (portDali != null)
						{
							bret = portDali.hasDriver();
						}
					}
				}
			}
			catch (Exception exc)
			{
				Debug.Write(exc.Message);
			}
			return bret;
		}
	}
}
