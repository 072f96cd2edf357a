/*
 * Handles firmware download for either a driver model (Models) or an NFC reader (PortNfc). An init
 * method stores the target, passes it the serial port and records which kind is active, and dlfw
 * then forwards each call to that target. getNewFW turns "major.minor" text into major*10+minor
 * and asks the given target about that version. An init method must run before dlfw, or dlfw
 * returns false.
 */
using System;
using System.Windows.Forms;

namespace Config
{
	/// <summary>
	/// FormDlfw类
	/// </summary>
	public class FormDlfw
	{
        /// <summary>
        /// Set by the most recent init call, and selects which target dlfw and the isNew checks
        /// refer to.
        /// </summary>
        private DlfwType tdlfw;

        private Models md;
        private PortNfc nfc;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FormDlfw()
		{
		}

        internal bool getNewFW(TextBox fwversion, string guser, Models md)
        {
            bool b = false;

            if (md != null)
            {
                string[] Ver;
                int ver;
                string l = fwversion.Text;
                Ver = l.Split('.');
                // Each part must parse as a byte (0–255), so "2.3" gives 2*10+3 = 23; text with no
                // dot throws when Ver[1] is read.
                ver = Convert.ToByte(Ver[0]);
                ver *= 10;
                ver += Convert.ToByte(Ver[1]);
                b = md.getNewFW(ver, guser);
            }
            return b;
        }

        /// <summary>
        /// Same version parsing as the Models overload, but the reader is queried.
        /// </summary>
        internal bool getNewFW(TextBox fwver, string guser, PortNfc nfc)
        {
            bool b = false;
            if (nfc != null)
            {
                string[] Ver;
                int ver;
                string l = fwver.Text;
                Ver = l.Split('.');
                ver = Convert.ToByte(Ver[0]);
                ver *= 10;
                ver += Convert.ToByte(Ver[1]);
                b = nfc.getNewFW(ver, guser);
            }
            return b;
        }

        internal void initDrvDlfw(System.IO.Ports.SerialPort serialPort1, Models md)
        {
            if (md != null)
            {
                this.md = md;
                md.initDlfw(serialPort1);
                tdlfw = DlfwType.DLFW_DRIVER;
            }
        }

        internal void initNfcDlfw(System.IO.Ports.SerialPort serialPort1, PortNfc nfc)
        {
            if (nfc != null)
            {
                this.nfc = nfc;
                nfc.initDlfw(serialPort1);
                tdlfw = DlfwType.DLFW_READER;
            }
        }

        /// <summary>
        /// p is passed by reference to the active target's dlfw, which may update it between calls.
        /// </summary>
        internal bool dlfw(ref int p)
        {
            if (md != null && tdlfw == DlfwType.DLFW_DRIVER)
            {
                return md.dlfw(ref p);
            }
            else if (nfc != null && tdlfw == DlfwType.DLFW_READER)
            {
                return nfc.dlfw(ref p);
            }
            else
                return false;
        }

        internal bool isNewDrvFW()
        {
            return (tdlfw == DlfwType.DLFW_DRIVER);
        }

        internal bool isNewReaderFW()
        {
            return (tdlfw == DlfwType.DLFW_READER);
        }
    }
}
