/*
 * Holds one RDM device's UID, DMX address, footprint, firmware versions and other device
 * information. sta is used as a set of DRV_STATE bit flags.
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
    public class MyRdmDrv
    {
        public uint sta;
        public UInt64 uid;
        public UInt32 address;
        public UInt32 footprint;
        public UInt32 nfwVer;
        public UInt32 modelType;
        public UInt32 productCategory;
        public UInt32 protocolVersion;
        public UInt32 subDeviceCount;
        public UInt32 personality;
        public UInt32 sensorCount;
        public String sfwVer;
        public MyRdmDrv(UInt64 uid,uint sta)
        {
            this.sta = sta;
            this.uid = uid;
            address = 0;
            footprint = 0;
            this.nfwVer = 0;
            sfwVer = "";
        }
        /// <summary>
        /// ORs the given bits in and leaves the other bits as they are.
        /// </summary>
        public void setSta(uint ista)
        {
            sta|= ista;
        }
        public void clrSta(uint ista)
        { 
            sta &= ~ista;
        }
        /// <summary>
        /// True only if every bit of ista is set, so a state made of several bits needs all of
        /// them.
        /// </summary>
        public bool hasSta(DRV_STATE ista)
        {
            return (sta & (uint)ista) == (uint)ista;
        }
    }
}
