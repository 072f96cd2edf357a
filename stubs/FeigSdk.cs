// Stand-in for the FEIG reader SDK (not available here): only the members this project calls.
// No reader is ever found: the USB scan returns an empty list, an inventory finds no tags, and
// connecting or reading reader info throws, which MyFeig catches.
using System;
using System.Collections.Generic;
using FEDM.Core.IInfoGroup;
using FEDM.Core.TagHandler;

namespace FEDM.Core
{
    public class ReaderModule
    {
        const int statusNoReader = -1;

        public HmTableGroup IHmTable { get; } = new HmTableGroup();
        public PortGroup IPort { get; } = new PortGroup();
        public InfoGroup IInfo { get; } = new InfoGroup();
        public TagGroup ITag { get; } = new TagGroup();

        public int GetLastStatus()
        {
            return statusNoReader;
        }

        public string GetStatusText(int status)
        {
            return "no reader (stand-in SDK), status " + status;
        }

        public class HmTableGroup
        {
            /// <summary>
            /// Only sizes a table in memory, so it succeeds (0) without a reader.
            /// </summary>
            public int SetSize(uint size)
            {
                return 0;
            }
        }

        public class PortGroup
        {
            public void ConnectUSB(uint deviceID)
            {
                throw new InvalidOperationException("No FEIG reader with device id " + deviceID + " (stand-in SDK).");
            }

            public void DisConnect()
            {
            }

            public bool IsConnected()
            {
                return false;
            }
        }

        public class InfoGroup
        {
            public ReaderInfo ReadReaderInfo()
            {
                throw new InvalidOperationException("No FEIG reader connected (stand-in SDK).");
            }
        }

        public class TagGroup
        {
            /// <summary>
            /// Finds no tags: returns an empty table.
            /// </summary>
            public Dictionary<string, TH_Base> Inventory(bool all, int mode, int antennas)
            {
                return new Dictionary<string, TH_Base>();
            }
        }
    }

    public class UsbManager
    {
        public static UsbManager Instance { get; } = new UsbManager();

        public class ScanListItem
        {
            public uint deviceID;
        }

        /// <summary>
        /// Finds no reader: always an empty list.
        /// </summary>
        public List<ScanListItem> Scan(int mode)
        {
            return new List<ScanListItem>();
        }
    }
}

namespace FEDM.Core.IInfoGroup
{
    public class ReaderInfo
    {
    }
}

namespace FEDM.Core.TagHandler
{
    /// <summary>
    /// Never created by the stand-in, since an inventory finds no tags; the block calls fail.
    /// </summary>
    public class TH_Base
    {
        const uint statusNoReader = 0xFFFFFFFF;

        public uint GetTagHandlerType()
        {
            return 0;
        }

        public string GetIDD()
        {
            return "";
        }

        public uint ReadMultipleBlocks(uint addr, uint num, out uint blockSize, out byte[] data)
        {
            blockSize = 0;
            data = new byte[0];
            return statusNoReader;
        }

        public uint WriteMultipleBlocks(uint addr, uint num, uint blockSize, byte[] data)
        {
            return statusNoReader;
        }
    }
}

namespace FEDM.Core.Utility
{
    public static class HexConvert
    {
        /// <summary>
        /// Converts len hex digits of hex, from digit offset on, to len / 2 bytes; e.g.
        /// ("E004010012345678", 0, 16) gives 8 bytes. Missing digits give zero bytes.
        /// </summary>
        public static byte[] HexStringToByteArray(string hex, int offset, int len)
        {
            byte[] bytes = new byte[len / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                int pos = offset + 2 * i;
                if (hex == null || pos + 2 > hex.Length)
                    break;
                bytes[i] = Convert.ToByte(hex.Substring(pos, 2), 16);
            }
            return bytes;
        }
    }
}

namespace OBID.RunTime.SerialCom
{
    // Placeholder so the namespace exists: PortNfc only names it in a using.
    internal static class SerialComPlaceholder
    {
    }
}
