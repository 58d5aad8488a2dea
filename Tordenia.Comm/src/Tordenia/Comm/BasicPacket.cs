using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MyCOMLibrary;
using Zaldefen.Common.Collections;
using System.IO;

namespace Tordenia.Comm
{
    public class BasicPacket
    {
        public const int PACKET_LENGTH = 1030;
        public const int PACKET_PAYLOAD_LENGTH = 1024;

        long CurrentReadPosition;
        public Crc16 MyCRC { get; set; }

        public ushort PacketType { get; set; }
        public ushort CRC { get; set; }
        public ushort PayloadSize { get; set; }
        public byte[] Payload { get; set; }

        public BasicPacket(Crc16 crc)
        {
            Payload = new byte[PACKET_PAYLOAD_LENGTH];
            for (int i = 0; i < BasicPacket.PACKET_PAYLOAD_LENGTH; i++)
            {
                Payload[i] = 0x5A;
            }

            this.MyCRC = crc;
            CurrentReadPosition = 0;
        }
        public BasicPacket() : this(new Crc16()) { }

        public byte[] RawPacket
        {
            get
            {
                return BitConverter.GetBytes(PacketType).Concat(BitConverter.GetBytes(CRC))
                    .Concat(BitConverter.GetBytes(PayloadSize))
                    .Concat(Payload).ToArray();
            }
        }

        public override string ToString()
        {
            string str = "";
            foreach (byte b in RawPacket)
            {
                str += b.ToString() + " - ";
            }
            return str;
        }

        public void Write(string toAdd)
        {
            using (var ms = new MemoryStream(Payload))
            {
                ms.Position = PayloadSize;
                byte[] stringPayload = System.Text.Encoding.UTF8.GetBytes(toAdd);
                var avail = BasicPacket.PACKET_PAYLOAD_LENGTH - PayloadSize;
                var toWrite = BitConverter.GetBytes((ushort)stringPayload.Length).Concat(stringPayload).ToArray();

                if (toWrite.Length > avail)
                    throw new Exception("PACKET ERROR: String is too long to append to packet!");

                ms.Write(toWrite, 0, toWrite.Length);

                PayloadSize = (ushort)ms.Position;
            }
            RecalculateCRC();
        }
        public void Write(ushort toAdd)
        {
            using (var ms = new MemoryStream(Payload))
            {
                ms.Position = PayloadSize;
                byte[] payload = BitConverter.GetBytes(toAdd);
                ms.Write(payload, 0, payload.Length);
                PayloadSize = (ushort)ms.Position;
            }
            RecalculateCRC();
        }
        public void Write(Int64 toAdd)
        {
            using (var ms = new MemoryStream(Payload))
            {
                ms.Position = PayloadSize;
                byte[] payload = BitConverter.GetBytes(toAdd);
                ms.Write(payload, 0, payload.Length);
                PayloadSize = (ushort)ms.Position;
            }
            RecalculateCRC();
        }
        public void Write(byte[] toWrite)
        {
            using (var ms = new MemoryStream(Payload))
            {
                ms.Position = PayloadSize;
                ms.Write(toWrite, 0, toWrite.Length);
                PayloadSize = (ushort)ms.Position;
            }
            RecalculateCRC();
        }

        public string GetString()
        {
            using (var ms = new MemoryStream(Payload))
            {
                ms.Position = CurrentReadPosition;

                byte[] lengthBytes = new byte[2];
                ms.Read(lengthBytes, 0, lengthBytes.Length);

                byte[] strBytes = new byte[BitConverter.ToUInt16(lengthBytes, 0)];

                ms.Read(strBytes, 0, strBytes.Length);

                string str = System.Text.Encoding.UTF8.GetString(strBytes, 0, strBytes.Length);

                CurrentReadPosition = ms.Position;
                return str;
            }
        }
        public ushort GetUshort()
        {
            using (var ms = new MemoryStream(Payload))
            {
                ms.Position = CurrentReadPosition;

                byte[] bytes = new byte[2];
                ms.Read(bytes, 0, bytes.Length);

                ushort ret = BitConverter.ToUInt16(bytes, 0);

                CurrentReadPosition = ms.Position;
                return ret;
            }
        }
        public Int64 GetLong()
        {
            using (var ms = new MemoryStream(Payload))
            {
                ms.Position = CurrentReadPosition;

                byte[] bytes = new byte[8];
                ms.Read(bytes, 0, bytes.Length);

                Int64 ret = BitConverter.ToInt64(bytes, 0);

                CurrentReadPosition = ms.Position;
                return ret;
            }
        }

        private void RecalculateCRC()
        {
            CRC = MyCRC.ComputeChecksumFromByteArray(Payload);
        }

        public void Init(ushort type, byte[] payload, int payloadSize)
        {
            PacketType = type;
            if (payload != null)
            {
                payload.CopyTo(Payload, 0);
            }
            PayloadSize = (ushort)payloadSize;
            RecalculateCRC();
        }

        public void Parse(byte[] toParse)
        {
            if (toParse.Length != BasicPacket.PACKET_LENGTH)
                throw new Exception("ERROR: Length of bytes is too wrong.");

            using (var mem = new MemoryStream(toParse))
            {
                byte[] field_bytes = new byte[2];
                byte[] payload = new byte[BasicPacket.PACKET_PAYLOAD_LENGTH];


                mem.Read(field_bytes, 0, field_bytes.Length);
                PacketType = BitConverter.ToUInt16(field_bytes, 0);

                mem.Read(field_bytes, 0, field_bytes.Length);
                CRC = BitConverter.ToUInt16(field_bytes, 0);

                mem.Read(field_bytes, 0, field_bytes.Length);
                PayloadSize = BitConverter.ToUInt16(field_bytes, 0);

                int read = mem.Read(payload, 0, payload.Length);

                payload.CopyTo(Payload, 0);
            }
        }

        public bool PacketIsValid()
        {
            if (MyCRC.ComputeChecksumFromByteArray(Payload) == CRC)
            {
                return true;
            }
            return false;
        }

        public byte[] GetActualPayload()
        {
            return Payload.Take(PayloadSize).ToArray();
        }
    }
}
