/*
 * Finds a reader on a serial port and keeps it. It lists the ports in the registry's SerialComm
 * map and opens each in turn on one shared SerialPort. On each it sends command 169, built by
 * iCmd.set_cmd with key, and accepts the first port whose reply frame begins ':',170,1. tx2rx
 * reads replies byte by byte, and setRdata assembles them into frames: a ':' start byte, two more
 * header bytes, a payload-length byte at index 3, the payload, then three more bytes. Once a port
 * is held, timer1 checks every 500 ms that it is still open, and after more than 10 probe
 * exceptions it rescans, claiming port names through MyNames.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Config
{
	public class MyComR : System.Windows.Forms.Form
	{
		private IContainer components = null;

		private MyCmd iCmd;

		private string str_connect = "";

		private string str_remove = "";

		public List<string> ldev;

		/// <summary>
		/// True while the reader port is usable; write and timer_tick branch on it, and I/O
		/// exceptions in tx2rx and isReady clear it.
		/// </summary>
		public bool bfindDev = false;

		public string portName;

		/// <summary>
		/// Sets how Check_dev treats exceptions: true adds them to nException, false resets the
		/// count, so failures during a scan never trigger the rescan in timer_tick.
		/// </summary>
		public bool bCareful;

		public int nException;

		private byte[] key = new byte[16];

		private Timer timer1;

		private SerialPort serialPort1;

		public bool bdebug;

		public string sReader;

		public MyComR(MyCmd iCmd, string str_connect, string str_remove, bool bdebug)
		{
			this.InitializeComponent();
			this.iCmd = iCmd;
			this.str_connect = str_connect;
			this.str_remove = str_remove;
			this.bdebug = bdebug;
			// Fills key through iCmd.val2buf with a fixed constant; key goes out with every probe
			// in check_dev_ack.
			this.iCmd.val2buf(this.key, 0, 8, 2774156647u);
			this.ldev = new List<string>();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			this.timer_tick();
		}

		/// <summary>
		/// Opens the port without the handshake probe and starts timer1; if Open throws, the error
		/// is only logged and bfindDev keeps its earlier value.
		/// </summary>
		public bool OpenDev(string portName)
		{
			this.portName = portName;
			try
			{
				this.serialPort1.PortName = portName;
				this.serialPort1.Open();
				this.bfindDev = this.serialPort1.IsOpen;
				this.timer1.Enabled = true;
			}
			catch (Exception ex)
			{
				this.outdbi(ex.Message);
			}
			return this.bfindDev;
		}

		internal void CloseDev()
		{
			this.timer1.Enabled = false;
			try
			{
				this.serialPort1.Close();
			}
			catch (Exception ex) { this.outdbi(ex.Message); }
		}

		internal void CloseObj()
		{
			MyNames.del(this.portName);
		}

		/// <summary>
		/// Returns 0 without touching the port when no reader is held; otherwise returns the
		/// received frame length, which is also 0 when responseExpected is false.
		/// </summary>
		internal byte write(byte[] txbuf, byte txlen, bool responseExpected, bool waitAfterSend, byte[] rxbuf)
		{
			byte ret = 0;
			if (!this.bfindDev) return ret;
			ret = this.tx2rx(txbuf, 0, txlen, responseExpected, waitAfterSend, rxbuf);
			return ret;
		}

		private byte tx2rx(byte[] txbuf, byte offset, byte txlen, bool responseExpected, bool waitAfterSend, byte[] rxbuf)
		{
			byte ret = 0;
			int rdata = 0;
		    int ii = 0;
			byte[] buf = new byte[1024];
			System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
			try
			{
				// Drops stale input so the frame parsed below belongs to this write.
				this.serialPort1.DiscardInBuffer();
				this.serialPort1.Write(txbuf, (int)offset, (int)txlen);
				if (waitAfterSend || responseExpected)
				{
					stopWatch.Reset();
					stopWatch.Start();

					// A fixed 25 ms pause gives the device time to answer before polling starts.
					while (stopWatch.ElapsedMilliseconds < 25L)
						System.Threading.Thread.Sleep(5);
				}
				if (!responseExpected) return ret;
				for (int i = 0; i < rxbuf.Length; i++)
				{
					rxbuf[i] = 0;
				}
				// Ends when setRdata completes a frame or after 50 empty polls of about 10 ms
				// each; polls that find data do not count toward the 50.
				do
				{
					if (this.serialPort1.BytesToRead > 0)
					{
						rdata = this.serialPort1.ReadByte();
						if (this.setRdata(rxbuf, ref ret, rdata))
						{
							break;
						}
					}
					else
					{
						stopWatch.Reset();
						stopWatch.Start();

						while (stopWatch.ElapsedMilliseconds < (long)10)
							System.Threading.Thread.Sleep(5);
						ii++;
					}
				} while (ii < 50);
			}
			catch (Exception e)
			{
				// Marks the device lost so the next timer_tick probes it again.
				this.outdbi(e.Message);
				this.bfindDev = false;
			}
			return ret;
		}

		/// <summary>
		/// Frame state machine where rxlen is the byte count so far; it returns true only on the
		/// byte that completes a frame, e.g. with rxbuf[3] = 5 the frame is done when rxlen reaches
		/// 12.
		/// </summary>
		private bool setRdata(byte[] rxbuf, ref byte rxlen, int rdata)
		{
			bool bret = false;
			if (rdata == -1) return bret;
			if (rxlen == 0)
			{
				// Bytes before a ':' are discarded, so leading noise is skipped.
				if (rdata == 0x3a)
				{
					rxbuf[(int)rxlen] = (byte)rdata;
					rxlen = 1;
				}
			}
			else if (rxlen < 4)
			{
				rxbuf[(int)rxlen] = (byte)rdata;
				rxlen = (byte)(rxlen + 1);
				if (rxlen == 4)
				{
					// A frame that cannot fit rxbuf is dropped and the hunt for ':' restarts; with
					// a 256-byte buffer, length bytes above 249 are refused.
					if (rxbuf[3] + 7 > rxbuf.Length)
					{
						rxlen = 0;
					}
				}
			}
			else if (rxlen < rxbuf[3] + 7)
			{
				rxbuf[(int)rxlen] = (byte)rdata;
				rxlen = (byte)(rxlen + 1);
				if (rxlen == rxbuf[3] + 7)
				{
					bret = true;
				}
			}
			return bret;
		}

		/// <summary>
		/// Run every 500 ms by timer1; while no reader is held, each tick retries Check_dev on
		/// portName.
		/// </summary>
		public void timer_tick()
		{
			if (this.bfindDev)
			{
				this.isReady();
			}
			else
			{
				// After repeated probe exceptions, rescans all ports, keeps the first reader found
				// and releases the MyNames claims of the others.
				if (this.nException > 10)
				{
					this.getLdev(0);
					if (this.ldev.Count > 0)
					{
						this.portName = this.ldev[0];
						this.ldev.Remove(this.portName);
						if (this.ldev.Count > 0) 
							for (int i = 0; i < this.ldev.Count; i++)
								MyNames.del(this.ldev[i]);
					}
				}
				// Set before the probe so failures here count toward the rescan threshold.
				this.bCareful = true;
				this.bfindDev = this.Check_dev(this.portName);
			}
		}

		/// <summary>
		/// Only detects a closed port; pending input is left unread.
		/// </summary>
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
					this.bfindDev = false;
			}
			catch (Exception ex)
			{
				this.outdbi(ex.Message);
				this.bfindDev = false;
			}
		}

		public void debug(string str)
		{
			if (this.bdebug) Console.WriteLine(str);
		}

		private bool getDevs(ref List<string> ldev)
		{
			bool ret = false;
			// Values under this key are port names; duplicates are skipped, and the result is true
			// only if at least one name was added.
			RegistryKey key = Registry.LocalMachine.OpenSubKey("Hardware\\DeviceMap\\SerialComm");
			if (key != null)
			{
				string[] array = key.GetValueNames();
				string[] array2 = array;
				for (int i = 0; i < array2.Length; i++)
				{
					string str1 = array2[i];
					string str = (string)key.GetValue(str1);
					if (!ldev.Contains(str))
					{
						ldev.Add(str);
						ret = true;
					}
				}
				key.Close();
			}
			return ret;
		}

		/// <summary>
		/// Clears ldev and probes each unclaimed port; n &gt; 0 stops after n readers (e.g. n = 1
		/// stops at the first), and n = 0 probes every port.
		/// </summary>
		public List<string> getLdev(int n)
		{
			Stopwatch stopWatch = new Stopwatch();
			int cnt = 0;
			stopWatch.Reset();
			stopWatch.Start();
			this.bCareful = false;
			ldev.Clear();
			List<string> ldev2 = new List<string>();
			getDevs(ref ldev2);
			// Releases the claim on the current port first, so it can be probed again in this
			// scan.
			if (!MyNames.beFree(this.portName))
			{
				MyNames.del(this.portName);
			}
			foreach (string name in ldev2)
			{
				if (!MyNames.beFree(name)) continue;

				if (isReader(name))
				{
					this.ldev.Add(name);
					cnt++;
					if (cnt >= n && n > 0) break;
				}
				this.debug(stopWatch.ElapsedMilliseconds + "ms 1111 " + name);
			}
			return this.ldev;
		}

		/// <summary>
		/// Claims the name before probing and keeps the claim only on success; closing the port
		/// afterwards frees serialPort1 for the next probe.
		/// </summary>
		private bool isReader(string str)
		{
			bool bfind = false;
			try
			{
				MyNames.add(str);
				bool bname = this.Check_dev(str);
				if (bname) 
				{
					this.serialPort1.Close();
					bfind = true;
				}
				else
				{
					MyNames.del(str);
				}
			}
			catch (Exception ex) { this.outdbi(ex.Message); }
			return bfind;
		}

		/// <summary>
		/// serialPort1 is shared, so any open port is closed before switching names; a port that
		/// opens but fails the handshake is closed again.
		/// </summary>
		private bool Check_dev(string portName)
		{
			bool bfind = false;
			int len;
			byte[] rxbuf = new byte[256];
			try
			{
				if (this.serialPort1.IsOpen) this.serialPort1.Close();
				this.serialPort1.PortName = portName;
				this.serialPort1.Open();
				if (this.serialPort1.IsOpen)
				{
					if (this.check_dev_ack(rxbuf, out len)) bfind = true;
					else this.serialPort1.Close();
				}
			}
			catch (Exception ex)
			{
				if (this.bCareful) this.nException++;
				else this.nException = 0;
				this.outdbi(ex.Message + " nException = " + (object)this.nException + "\n");
			}
			return bfind;
		}

		private bool check_dev_ack(byte[] rxbuf, out int len)
		{
			bool bret = false;
			int ret;
			byte[] txbuf = new byte[256];
			byte offset, txlen;
			byte[] tmp = new byte[256];
			len = 0;
			if (!this.serialPort1.IsOpen) return bret;
			// Builds the probe command 169 with the key into txbuf, giving the start offset and
			// length to send.
			this.iCmd.set_cmd(169, 1, 8, this.key, txbuf, out offset, out txlen, 0);
			len = this.tx2rx(txbuf, offset, txlen, true, true, rxbuf);
			// More than 7 bytes means a complete frame with at least one payload byte.
			if (len > 7)
			{
				ret = 0;
				if (rxbuf[ret] == 58 && rxbuf[ret + 1] == 170 && rxbuf[ret + 2] == 1)
				{
					len = (int)rxbuf[ret + 3];
					// The payload at index 4, of the length in byte 3, is the reader's ASCII
					// identity string with NULs removed.
					this.sReader = Encoding.ASCII.GetString(rxbuf, ret + 4, len);
					this.sReader = this.sReader.Replace("\0", "");
					this.debug(this.sReader + "\n");
					this.getFWVer();
					bret = true;
				}
			}
			return bret;
		}

		internal string getsReader()
		{
			if (null == this.sReader)
			{
				int len;
				byte[] rxbuf = new byte[256];
				bool bl = this.check_dev_ack(rxbuf, out len);
			}
			return this.sReader;
		}

		/// <summary>
		/// Reads the number after "Fw V" in sReader, times ten, e.g. "Fw V1.2" gives 12; any parse
		/// error is logged and 0 is returned.
		/// </summary>
		internal int getFWVer()
		{
			int ret = 0;
			try
			{
				if (null == this.sReader) Check_dev(this.portName);
				string tmp = "Fw V";
				string str = this.sReader.Substring(this.sReader.IndexOf(tmp) + tmp.Length);
				ret = (int)(Convert.ToDecimal(str, System.Globalization.CultureInfo.InvariantCulture) * 10);
			}
			catch (Exception ex) { this.outdbi(ex.Message); }
			return ret;
		}

		private void outdbi(string msg)
		{
			if (this.bdebug)
			{
				Debug.Write(msg);
			}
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
		/// Sets 115200 baud, 500 ms read and write timeouts, and a 500 ms timer that stays off
		/// until OpenDev starts it.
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
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// serialPort1
			// 
			this.serialPort1.BaudRate = 115200;
			this.serialPort1.ReadTimeout = 500;
			this.serialPort1.WriteTimeout = 500;
			// 
			// MyComR
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Name = "MyComR";
			this.Text = "MyComR";
			this.ResumeLayout(false);

		}
	}
}
