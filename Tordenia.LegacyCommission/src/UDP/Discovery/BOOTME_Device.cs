using FendaDor.UDP.Discovery;
using System;
using System.Net;

namespace Tordenia.LegacyCommission.UDP.Discovery
{
    public class BOOTME_Device
    {
        public IPAddress IP_Address { get; }
        public UInt16[] MAC_Address { get; }
        public string DeviceName { get; }
        public string PlatformID { get; }

        public BOOTME_Device()
        {

        }
        /// <summary>
        /// The address bytes are used in the order they sit in memory, so the IPAddr field has to
        /// hold them in network order.
        /// </summary>
        public BOOTME_Device(ETH_DBG_HDR hdrs)
        {
            var all = BitConverter.GetBytes(hdrs.Data.IPAddr);
            IP_Address = new IPAddress(all);

            DeviceName = hdrs.Data.DeviceName;
            MAC_Address = hdrs.Data.MACAddr;
            PlatformID = hdrs.Data.PlatformId;
        }

        public override string ToString()
        {
            return $"{DeviceName} : {IP_Address}";
        }
    }
}
