// Stand-in for the HF reader library wrapper (hfReaderDll over HFReader.dll, not available here):
// only the members and struct fields this project uses. No reader is ever found: the USB scan
// returns 0 devices and every reader call returns 0, which the callers treat as failure (> 0 is
// success).
using System;

namespace Config
{
    /// <summary>
    /// Result flag of an operation; flag 0 means no error, errType gives the error kind.
    /// </summary>
    public struct HFREADER_OPRESULT
    {
        public byte flag;
        public byte errType;
    }

    public struct HFREADER_CONFIG
    {
        public byte workMode;
        public byte cmdMode;
        public byte uidSendMode;
        public byte beepStatus;
        public byte afiCtrl;
        public byte tagStatus;
        public byte baudrate;
        public ushort readerAddr;
    }

    /// <summary>
    /// No field is read by the project; only the call's return value is checked.
    /// </summary>
    public struct HFREADER_VERSION
    {
    }

    /// <summary>
    /// Block range and data; callers allocate block themselves (128 bytes, 4 bytes per block).
    /// </summary>
    public struct ISO15693_BLOCKPARAM
    {
        public uint addr;
        public uint num;
        public byte[] block;
        public HFREADER_OPRESULT result;
    }

    /// <summary>
    /// Inventory result: num UIDs of 8 bytes each, packed in uid (callers allocate 200 bytes).
    /// </summary>
    public struct ISO15693_UIDPARAM
    {
        public uint num;
        public byte[] uid;
        public HFREADER_OPRESULT result;
    }

    public static class hfReaderDll
    {
        const int noReader = 0;

        /// <summary>
        /// Nothing to load; the result is not used by the caller.
        /// </summary>
        public static IntPtr LoadLibrary(string fileName)
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// Returns the number of device ids put in list: always 0.
        /// </summary>
        public static int hfReaderScanUsbList(ushort vid, ushort pid, int[] list)
        {
            return 0;
        }

        public static int hfReaderCloseUsb(int handle)
        {
            return noReader;
        }

        public static int hfReaderGetConfig(int handle, ushort srcAddr, ushort targetAddr, ref HFREADER_CONFIG config, byte[] rs, byte[] front)
        {
            return noReader;
        }

        public static int hfReaderSetConfig(int handle, ushort srcAddr, ushort targetAddr, ref HFREADER_CONFIG config, byte[] rs, byte[] front)
        {
            return noReader;
        }

        public static int hfReaderGetVersion(int handle, ushort srcAddr, ushort targetAddr, ref HFREADER_VERSION version, byte[] rs, byte[] front)
        {
            return noReader;
        }

        public static int iso15693GetUid(int handle, ushort srcAddr, ushort targetAddr, byte antenna, ref ISO15693_UIDPARAM uidParam, byte[] rs, byte[] front)
        {
            return noReader;
        }

        public static int iso15693ReadBlock(int handle, ushort srcAddr, ushort targetAddr, byte[] uid, ref ISO15693_BLOCKPARAM block, byte[] data, byte[] secData)
        {
            return noReader;
        }

        public static int iso15693WriteBlock(int handle, ushort srcAddr, ushort targetAddr, byte[] uid, ref ISO15693_BLOCKPARAM block, byte[] data, byte[] secData)
        {
            return noReader;
        }
    }
}
