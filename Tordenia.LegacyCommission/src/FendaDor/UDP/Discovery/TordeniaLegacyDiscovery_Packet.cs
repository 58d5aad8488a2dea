using FendaDor.UDP.Discovery;
using System;
using System.Runtime.InteropServices;

namespace FendaDor.UDP.Discovery
{
    /// <summary>
    /// Builds and parses the fixed-layout headers exchanged with the bootloader on the discovery
    /// and command port.
    /// </summary>
    public static class TordeniaLegacyDiscovery_Packet
    {
        public const int EDBG_MAX_DEV_NAMELEN = 16;
        public static byte[] EDBG_ID = { (byte)'E', (byte)'D', (byte)'B', (byte)'G' };
        /// <summary>
        /// The four ASCII bytes read back as a UInt32 in machine byte order, so on a little-endian
        /// host they go out on the wire as "EDBG" again.
        /// </summary>
        public static UInt32 EDBG_ID_UINT = BitConverter.ToUInt32(TordeniaLegacyDiscovery_Packet.EDBG_ID);

        /// <summary>
        /// The jump packet is the same header that the device announces itself with, only carrying
        /// the jump command and zeroed data.
        /// </summary>
        public static ETH_DBG_HDR Generate_JMP_Command()
        {
            ETH_DBG_HDR toReturn = new ETH_DBG_HDR();
            toReturn.Id = TordeniaLegacyDiscovery_Packet.EDBG_ID_UINT; // EDBG_ID
            toReturn.Service = 0xff; // EDBG_BOOTLOADER_ID
            toReturn.Flags = 0; // EDBG_FLAG_NONE
            toReturn.Cmd = 2; // JUMP_COMMAND_BOOTME
            toReturn.Data = new EDBG_BOOTME_DATA(); //Should Leave data as Default anyway...

            return toReturn;
        }

        /// <summary>
        /// Marshal.SizeOf follows the Pack = 1 layouts, so the array holds exactly the packed wire
        /// bytes with no padding.
        /// </summary>
        public static byte[] ToByteArray<T>(T obj) where T : struct
        {
            int size = Marshal.SizeOf(obj);
            byte[] bytes = new byte[size];

            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(obj, ptr, true);
                Marshal.Copy(ptr, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }

            return bytes;
        }
        /// <summary>
        /// Throws unless the datagram is exactly the struct size, so a shorter or longer
        /// announcement is rejected rather than cut down or padded.
        /// </summary>
        public static T ByteArrayToStruct<T>(byte[] bytes) where T : struct
        {
            int size = Marshal.SizeOf(typeof(T));
            if (bytes.Length != size)
            {
                throw new ArgumentException("Byte array length does not match the size of the struct. Expected length: " + size + ", Actual length: " + bytes.Length);
            }

            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                return Marshal.PtrToStructure<T>(handle.AddrOfPinnedObject());
            }
            finally
            {
                handle.Free();
            }
        }
    }

    /// <summary>
    /// Pack = 1 keeps the fields back to back as they appear on the wire; changing the order or a
    /// type changes the packet layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ETH_DBG_HDR
    {
        public UInt32 Id; //DWORD 
        public byte Service; //DEBUG_SERVICE_ID
        public byte Flags; //NONE
        public byte SeqNum; //0
        public byte Cmd;
        public EDBG_BOOTME_DATA Data;

        public override string ToString()
        {
            return Data.DeviceName + " : " + Data.PlatformId;
        }
    }

    /// <summary>
    /// The ByValArray and ByValTStr sizes fix the byte length, and with it the exact datagram size
    /// that ByteArrayToStruct will accept.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct EDBG_BOOTME_DATA
    {
        public byte VersionMajor;
        public byte VersionMinor;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public UInt16[] MACAddr;
        public UInt32 IPAddr;
        /// <summary>
        /// 17 bytes makes room for a 16-character name plus its terminator, which matches
        /// EDBG_MAX_DEV_NAMELEN.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string PlatformId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string DeviceName;
        public byte CPUId;
        public byte uBootmeVer;
        public UInt32 dwBootFlags;
        public UInt16 wDownloadPort;
        public UInt16 wSvcPort;
    }

}
