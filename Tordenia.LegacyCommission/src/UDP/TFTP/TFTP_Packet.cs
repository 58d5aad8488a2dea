using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Tordenia.LegacyCommission.UDP.TFTP
{
    /// <summary>
    /// Builds and serializes the packets for the image transfer. The opcodes are stored already
    /// byte-swapped, so they come out big-endian once written little-endian.
    /// </summary>
    public static class TFTP_Packet
    {

        public static TFTP_PACKET_DATA_WRITE_REQ GenerateRequest()
        {
            TFTP_PACKET_DATA_WRITE_REQ packet;
            // On a little-endian host, 512 is written as bytes 00 02, which is a write request on
            // the wire.
            packet.OpCode = 512;
            packet.DestinationFile = "boot.bin";
            packet.PackType = "octet";

            return packet;
        }
        public static TFTP_PACKET_DATA GenerateDataPacket(UInt16 blockCount, byte[] data)
        {
            TFTP_PACKET_DATA toReturn;

            // On a little-endian host, 768 is written as bytes 00 03, which is a data packet on
            // the wire.
            toReturn.OpCode = 768;
            toReturn.blockCount = blockCount;

            toReturn.Data = new byte[data.Length];
            data.CopyTo(toReturn.Data, 0);

            return toReturn;
        }

        /// <summary>
        /// Written as opcode (2 bytes), then "boot.bin" with a NUL (9 bytes), then "octet" with a
        /// NUL (6 bytes), for 17 bytes in total.
        /// </summary>
        private static byte[] Serialize_TFTP_PACKET_DATA_WRITE_REQ(TFTP_PACKET_DATA_WRITE_REQ request)
        {

            byte[] opCodeBytes = BitConverter.GetBytes(request.OpCode);
            byte[] destinationFileBytes = Encoding.ASCII.GetBytes(request.DestinationFile.PadRight(9, '\0'));
            byte[] packType = Encoding.ASCII.GetBytes(request.PackType.PadRight(6, '\0'));

            byte[] all = new byte[opCodeBytes.Length + destinationFileBytes.Length + packType.Length];
            Buffer.BlockCopy(opCodeBytes, 0, all, 0, opCodeBytes.Length);
            Buffer.BlockCopy(destinationFileBytes, 0, all, opCodeBytes.Length, destinationFileBytes.Length);
            Buffer.BlockCopy(packType, 0, all, opCodeBytes.Length + destinationFileBytes.Length, packType.Length);

            return all;
        }
        private static byte[] Serialize_TFTP_PACKET_DATA(TFTP_PACKET_DATA toSerialize)
        {
            var toConcat_OpCode = BitConverter.GetBytes(toSerialize.OpCode);

            var toConcat_BlockCount = BitConverter.GetBytes(toSerialize.blockCount);
            // The block number is reversed to big-endian, so block 1 goes out as 00 01. Its value
            // is stored in natural order, unlike OpCode.
            Array.Reverse(toConcat_BlockCount);

            //Concat each that needs to be sent
            return toConcat_OpCode.Concat(toConcat_BlockCount).Concat(toSerialize.Data).ToArray();
        }


        /// <summary>
        /// Only the two packet structs are accepted; any other type throws.
        /// </summary>
        public static byte[] Serialize_TFTP_Packet(Object toSerialize)
        {
            var type = toSerialize.GetType();

            if (toSerialize is TFTP_PACKET_DATA_WRITE_REQ request)
            {
                return Serialize_TFTP_PACKET_DATA_WRITE_REQ(request);
            }
            else if (toSerialize is TFTP_PACKET_DATA packet)
            {
                return Serialize_TFTP_PACKET_DATA(packet);
            }
            else
            {
                throw new Exception("THIS IS NOT A TFT PACKET...");
            }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TFTP_PACKET_DATA_WRITE_REQ
    {
        public UInt16 OpCode;
        [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 9)]
        public String DestinationFile;
        [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 6)]
        public String PackType;
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TFTP_PACKET_DATA
    {
        //Opcode - which is 2 bytes, and is 768
        public UInt16 OpCode;
        // BlockCount - which is a 16 bit counter ( which seems to increment with the going up in the count
        public UInt16 blockCount;
        // Raw Data - and counting for each packet sent..
        public byte[] Data;

    }
}
