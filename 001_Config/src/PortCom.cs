/*
 * Keeps one serial port linked to a device and passes the device's incoming frames to iCmd.
 * StartScan or setDCA(false) enable timer1, which every second either checks the port is still
 * open or probes name with Check_com. After more than 10 probe exceptions it rescans the
 * registry-listed ports. When bfinddrv is set, Check_com sends command 162 for portNo and needs a
 * reply holding the echoed command plus a ':',163,1 frame. Once bfindcom is true,
 * serialPort1_DataReceived assembles frames with setRdata and forwards each one that differs from
 * the bytes last sent, while send_cmd, read_time_out and read_time_count track one outstanding
 * command for checkCmdTimeout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Ports;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Config
{
	public class PortCom : System.Windows.Forms.Form
	{
		private IContainer components = null;

		private System.Diagnostics.Stopwatch stopWatch;

		public bool bfindcom = false;

		public List<string> lcom;

		public string portName;

		private MyCmd iCmd;

		private System.Resources.ResourceManager MfRs;

		private Parts ipart;
		
		public int send_cmd;

		public int read_time_out;

		public int read_time_count;

		private Timer timer1;

		private SerialPort serialPort1;

		/// <summary>
		/// rxlen and rd_buf persist across DataReceived events, so a frame split over several
		/// events keeps assembling.
		/// </summary>
		private int rxlen = 0;

		private byte[] rd_buf = new byte[256];

		/// <summary>
		/// Holds a copy of the last bytes written, used by isBuf to drop a received frame that
		/// equals them.
		/// </summary>
		private byte[] wr_buf = new byte[256];

		private string str_connect = MyStr.comIn;

		private string str_remove = MyStr.comOut;

		private bool bdebug = false;
		
		public bool bFormfind = false;

		/// <summary>
		/// When false, the handshake accepts any port that opens, without sending anything.
		/// </summary>
		public bool bfinddrv { get; set; }

		public int portNo { get; set; }

		public bool bCareful { get; set; }

		public string name { get; set; }

		public int nException { get; set; }

		public PortCom(MyCmd iCmd, ResourceManager MfRs, Parts ipart, bool bdebug, bool bfinddrv)
		{
			this.InitializeComponent();
			this.iCmd = iCmd;
			this.MfRs = MfRs;
			this.bdebug = bdebug;
			this.ipart = ipart;
			this.bfinddrv = bfinddrv;
			this.stopWatch = new System.Diagnostics.Stopwatch();
			this.lcom = new List<string>();
		}

		/// <summary>
		/// Returns false straight away; discovery happens on later ticks and shows up in bfindcom.
		/// The ticks probe name, not portName.
		/// </summary>
		public bool  StartScan(int n, string name)
		{
			this.name = name;
			this.portNo = n;
			this.portName = MyStr.serialPortKey + (object)n;
			this.bfindcom = false;
			this.timer1.Enabled = true;
			return this.bfindcom;
		}

		/// <summary>
		/// Opens without the handshake and leaves bfindcom alone, so Write still sends nothing
		/// until a tick accepts the port.
		/// </summary>
		public bool Open(string name)
		{
			bool ret = false;
			this.name = name;
			try
			{
				if (this.serialPort1.IsOpen) this.serialPort1.Close();
				this.serialPort1.PortName = name;
				this.serialPort1.Open();
				if (this.serialPort1.IsOpen) ret = true;
			}
			catch (Exception ex) { this.outdbi(ex.Message); }
			return ret;
		}

		public SerialPort getSerialPort()
		{
			return this.serialPort1;
		}

		public void ClosePort()
		{
			timer1.Enabled = false;
			this.bfindcom = false;
			if (this.serialPort1.IsOpen) this.serialPort1.Close();
			this.bFormfind = false;
			return;
		}

		/// <summary>
		/// true stops the timer and clears bfindcom, so the DataReceived handler returns early and
		/// the caller gets serialPort1 to use directly; false restarts the timer, which will probe
		/// again, and returns null.
		/// </summary>
		public SerialPort setDCA(bool bDCA)
		{
			if (bDCA)
			{
				timer1.Enabled = false;
				this.bfindcom = false;
				return this.serialPort1;
			}
			timer1.Enabled = true;
			return null;
		}

		/// <summary>
		/// Sends nothing while no device is held; otherwise returns txlen even if the write threw.
		/// </summary>
		public int Write(byte[] buf, int offset, int txlen)
		{
			if (!this.bfindcom)
			{
				return 0;
			}
			try
			{
				// The copy must come before sending so that the echo filter in DataReceived
				// already sees it.
				this.buf2buf(this.wr_buf, buf, offset, txlen);
				this.serialPort1.Write(buf, offset, txlen);
			}
			catch (Exception ex)
			{
				this.outdbi(ex.Message + "\n");
				this.bfindcom = false;
			}
			return txlen;
		}

		/// <summary>
		/// No bounds check: len must fit the 256-byte dbuf and the source range.
		/// </summary>
		private void buf2buf(byte[] dbuf, byte[] sbuf, int offset, int len)
		{
			for (int i = 0; i < len; i++)
			{
				dbuf[i] = sbuf[i + offset];
			}
			return;
		}

		/// <summary>
		/// Reads up to two frames back to back; the second is assembled right after the first, and
		/// the total length is returned.
		/// </summary>
		private int tx2rx(byte[] txbuf, byte offset, byte txlen, bool responseExpected, bool waitAfterSend, byte[] rxbuf)
		{
			int ret = 0;
			int retry = 2;
			int rdata = 0;
			int ii = 0;
			int i = 0;
			try
			{
				this.serialPort1.DiscardInBuffer();
				this.serialPort1.Write(txbuf, (int)offset, (int)txlen);
				if (waitAfterSend || responseExpected)
				{
					this.stopWatch.Reset();
					this.stopWatch.Start();
					while (this.stopWatch.ElapsedMilliseconds < 25L)
						System.Threading.Thread.Sleep(5);
				}
				if (!responseExpected) return ret;
				for (int j = 0; j < rxbuf.Length; j++)
				{
					rxbuf[j] = 0;
				}
				do
				{
					if (this.serialPort1.BytesToRead > 0)
					{
						rdata = this.serialPort1.ReadByte();
						if (setRdata(rxbuf, ref ret, rdata, i))
						{
							// The next frame starts where the last one ended, e.g. a 9-byte first
							// frame fills 0..8 and the second is parsed from index 9.
							i = ret;
							retry--;
							if (retry == 0) break;
						}
					}
					else
					{
						this.stopWatch.Reset();
						this.stopWatch.Start();
						while (this.stopWatch.ElapsedMilliseconds < (long)10)
							System.Threading.Thread.Sleep(5);
						ii++;
					}
				} while (ii < 50);
			}
			catch (Exception ex)
			{
				this.outdbi(ex.Message + "\n");
				this.bfindcom = false;
			}
			return ret;
		}

		/// <summary>
		/// Same framing as a single frame but shifted by offset: ':' at offset, length byte at
		/// offset + 3, frame complete at offset + length + 7.
		/// </summary>
		private bool setRdata(byte[] buf, ref int len, int rdata, int offset)
		{
			bool bret = false;
			if (rdata == -1) return bret;
			if (len == offset)
			{
				if (rdata == 0x3a)
				{
					buf[len] = (byte)rdata;
					len = 1 + offset;
				}
			}
			else if (len < 4 + offset)
			{
				buf[len] = (byte)rdata;
				len = len + 1;
				if (len == 4 + offset)
				{
					if (7 + buf[3 + offset] + offset > buf.Length)
					{
						// An oversized frame restarts at offset, keeping any earlier frame in buf.
						len = offset;
					}
				}
			}
			else if (len < 7 + buf[3 + offset] + offset)
			{
				buf[len] = (byte)rdata;
				len = len + 1;
				if (len == 7 + buf[3 + offset] + offset)
				{
					bret = true;
				}
			}
			return bret;
		}

		/// <summary>
		/// Once a second: checks a held port, or else probes name, rescanning first when probe
		/// exceptions exceed 10.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			if (this.bfindcom)
			{
				this.isReady();
			}
			else
			{
				if (this.nException > 10)
				{
					this.getlcom();
					if (this.lcom.Count > 0)
					{
						this.name = this.lcom[0];
						this.lcom.Remove(this.name);
						if (this.lcom.Count > 0) 
							for (int i = 0; i < this.lcom.Count; i++)
								MyNames.del(this.lcom[i]);
					}
				}
				// Set before the probe so failures here count toward the rescan threshold.
				this.bCareful = true;
				this.bfindcom = this.Check_com(this.name);
			}
		}

		private void isReady()
		{
			try
			{
				if (this.serialPort1.IsOpen)
				{
					if (this.serialPort1.BytesToRead > 0)
					{
					}
				}
				else
					this.bfindcom = false;
			}
			catch (Exception ex)
			{
				this.outdbi(ex.Message);
				this.bfindcom = false;
			}
		}


		private bool getComs(ref List<string> lcom)
		{
			bool ret = false;
			RegistryKey key = Registry.LocalMachine.OpenSubKey("Hardware\\DeviceMap\\SerialComm");
			if (key != null)
			{
				string[] array = key.GetValueNames();
				string[] array2 = array;
				for (int i = 0; i < array2.Length; i++)
				{
					string str1 = array2[i];
					string str = (string)key.GetValue(str1);
					if (!lcom.Contains(str))
					{
						lcom.Add(str);
						ret = true;
					}
				}
				key.Close();
			}
			return ret;
		}

		/// <summary>
		/// Probes every unclaimed port without a limit, claiming each name through MyNames and
		/// keeping the claim only where Check_com succeeds.
		/// </summary>
		public List<string> getlcom()
		{
			this.bCareful = false;
			this.lcom.Clear();
			List<string> lcom2 = new List<string>();
			getComs(ref lcom2);
			if (!MyNames.beFree(this.name))
			{
				MyNames.del(this.name);
			}
			foreach (string name in lcom2)
			{
				try
				{
					if (!MyNames.beFree(name)) continue;

					MyNames.add(name);
					bool bfind = this.Check_com(name);
					if (bfind)
					{
						this.lcom.Add(name);
						// Frees the shared serialPort1 for the next probe.
						this.serialPort1.Close();
					}
					else
					{
						MyNames.del(name);
					}
				}
				catch (Exception ex) { this.outdbi(ex.Message); }
			}
			return this.lcom;
		}



		private void outdbi(string msg)
		{
			if (this.bdebug)
			{
				Debug.Write(msg);
			}
		}

		/// <summary>
		/// Reuses the single serialPort1, closing it first; a port that opens but fails
		/// check_com_ack is closed again.
		/// </summary>
		private bool Check_com(string name)
		{
			bool bfind = false;
			int len;
			byte[] rxbuf = new byte[256];
			try
			{
				if (this.serialPort1.IsOpen) this.serialPort1.Close();
				this.serialPort1.PortName = name;
				this.serialPort1.Open();
				if (this.serialPort1.IsOpen)
				{
					if (this.check_com_ack(rxbuf, out len)) bfind = true;
					else this.serialPort1.Close();
				}
			}
			catch (Exception ex)
			{
				// Only probes with bCareful true count toward the rescan; a failure during a scan
				// resets the count.
				if (this.bCareful) this.nException++;
				else this.nException = 0;
				this.outdbi(ex.Message + " nException = " + (object)this.nException + "\n");
			}
			return bfind;
		}

		private bool check_com_ack(byte[] rxbuf, out int len)
		{
			bool bret = false;
			int ret;
			byte[] txbuf = new byte[256];
			len = 0;
			if (!this.serialPort1.IsOpen) return bret;
			if (!this.bfinddrv) return true;
			byte offset, txlen;
			this.iCmd.set_cmd(162, 1, 0, (byte[])null, txbuf, out offset, out txlen, this.portNo);
			// Handshake command 162 is sent without its last byte, the port byte. The reply must
			// hold the echo (':',162,1) at 0 and a ':',163,1 frame right after it, at txlen - 1.
			len = this.tx2rx(txbuf, offset, (byte)(txlen - 1), true, true, rxbuf);
			// The reply must be longer than the echo plus one full frame before both frames are
			// checked.
			if (len > txlen + 7)
			{
				ret = 0;
				if (rxbuf[ret] == 58 && rxbuf[ret + 1] == 162 && rxbuf[ret + 2] == 1)
				{
					ret = (int)txlen - 1;
					if (rxbuf[ret] == 58 && rxbuf[ret + 1] == 163 && rxbuf[ret + 2] == 1)
					{
						int cmd = this.iCmd.command(rxbuf, ret, this.portNo);
						bret = this.iCmd.cmpCmd(cmd, 162, 1);
					}
				}
			}
			return bret;
		}

		/// <summary>
		/// SerialPort raises this off the UI thread; it drains every available byte, and each
		/// completed frame resets rxlen for the next one.
		/// </summary>
		private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			if (!this.bfindcom) return;
			try
			{
				int n = this.serialPort1.BytesToRead;
				while (n > 0)
				{
					int rdata = this.serialPort1.ReadByte();
					if (this.setRdata(this.rd_buf, ref this.rxlen, rdata, 0))
					{
						// A frame whose bytes match the start of the last write is taken as an
						// echo and not forwarded.
						if (!this.isBuf(this.rd_buf, this.wr_buf, this.rxlen))
						{
							this.iCmd.setRbuf(this.rd_buf, this.rxlen, this.portNo);
						}
						this.rxlen = 0;
					}
					n = this.serialPort1.BytesToRead;
				}
			}
			catch (Exception ex)
			{
				this.outdbi(ex.Message + " nException = " + (object)this.nException + "\n");
				this.bfindcom = false;
			}
		}

		/// <summary>
		/// Compares only the first len bytes; true means all of them match.
		/// </summary>
		private bool isBuf(byte[] sbuf, byte[] dbuf, int len)
		{
			for (int i = 0; i < len; i++)
			{
				if (sbuf[i] != dbuf[i]) return false;
			}
			return true;
		}

		/// <summary>
		/// Called once per tick. read_time_count counts up toward read_time_out; when they meet, a
		/// failed result is shown and the command is cleared. If read_time_out is 0 or less, it
		/// never times out.
		/// </summary>
		public bool checkCmdTimeout()
		{
			bool ret = false;
			if (this.send_cmd == 0)
			{
				this.read_time_out = 0;
				this.read_time_count = 0;
			}
			else if (this.read_time_out > this.read_time_count)
			{
				// Each call adds one tick; reaching read_time_out reports failure and clears
				// send_cmd.
				this.read_time_count++;
				if (this.read_time_out == this.read_time_count)
				{
					this.iCmd.showCmdResult(this.send_cmd, false, this.portNo);
					this.send_cmd = 0;
					this.read_time_count = 0;
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// retry is a tick count, e.g. initCmdTimeout(cmd, 3) makes the third checkCmdTimeout call
		/// report failure; 0 never times out.
		/// </summary>
		public void initCmdTimeout(int cmd, int retry)
		{
			this.send_cmd = cmd;
			this.read_time_count = 0;
			this.read_time_out = retry;
			return;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// No BaudRate is set, so the SerialPort default of 9600 applies; timeouts are 500 ms and
		/// the timer ticks every 1000 ms once enabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// serialPort1
			// 
			this.serialPort1.ReadTimeout = 500;
			this.serialPort1.WriteTimeout = 500;
			this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
			// 
			// PortCom
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Name = "PortCom";
			this.Text = "MyComD";
			this.ResumeLayout(false);

		}
	}
}
