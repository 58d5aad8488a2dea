using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Threading;
using Zaldefen.Common.IO;

namespace Tordenia.Comm.Serial
{
    public class ReliableSerialStream : WrapperStream
    {
        private const int MAX_RETRY_PACKET_COUNT = 3;
        private const int RETRY_DELAY_MS = 250;

        public override int ReadTimeout { get => base.BaseStream.ReadTimeout; set => base.BaseStream.ReadTimeout = value; }
        public override int WriteTimeout { get => base.BaseStream.WriteTimeout; set => base.BaseStream.WriteTimeout = value; }


        private enum PacketType : byte
        {
            ACK = 0x01,
            NAK = 0x10
        }

        public ReliableSerialStream(Stream baseStream) : base(baseStream)
        {
        }

        public Queue<byte> extra_buffer = new Queue<byte>();

        public override void Flush()
        {
            using (var ms = new MemoryStream())
            {
                var readTimeout = base.BaseStream.ReadTimeout;
                base.BaseStream.ReadTimeout = 10;
                try
                {
                    base.BaseStream.CopyTo(ms);
                }
                catch (TimeoutException)
                {
                }
                finally
                {
                    base.BaseStream.ReadTimeout = readTimeout;
                }
            }
        }

        private void ReadInMore()
        {
            var packet = this.GetPacket();
            this.Enqueue(packet.Payload, packet.PayloadSize);
        }

        private BasicPacket GetPacket()
        {
            byte[] packetBytes = new byte[BasicPacket.PACKET_LENGTH];
            int count;
            bool sendNAK;

            for (count = 0; count < MAX_RETRY_PACKET_COUNT; count++)
            {
                sendNAK = (count != (MAX_RETRY_PACKET_COUNT - 1));
                try
                {
                    //read in 1030 bytes
                    this.BaseStream.ReadExactly(packetBytes, 0, BasicPacket.PACKET_LENGTH);

                    // package packet
                    var newPacket = new BasicPacket();
                    newPacket.Parse(packetBytes);

                    //validate packet is correct
                    if (newPacket.PacketIsValid())
                    {
                        this.SendAck();
                    }
                    else
                    {
                        if (sendNAK)
                        {
                            this.SendNak();
                        }
                        continue; //try again
                    }

                    return newPacket;
                }
                catch (Exception)
                {

                    if (sendNAK)
                    {
                        this.SendNak();
                    }

                    continue; //try again
                }
            }

            throw new Exception("Cannot get the packet after " + MAX_RETRY_PACKET_COUNT + " attempts!");
        }

        private void Enqueue(byte[] payload, int payload_size)
        {
            using (MemoryStream memStream = new MemoryStream(payload))
            {
                for (int i = 0; i < payload_size; i++)
                {
                    this.extra_buffer.Enqueue((byte)memStream.ReadByte());
                }
            }
        }

        // dequeues character from extra buffer and/or ask for more bytes from the client 
        public override int Read(byte[] buffer, int offset, int count)
        {
            while (extra_buffer.Count == 0 && count > 0)
            {
                ReadInMore();
            }

            using (MemoryStream memStream = new MemoryStream(buffer))
            {
                byte[] _buffer = Dequeue(Math.Min(count, extra_buffer.Count));
                memStream.Position = offset;
                memStream.Write(_buffer, 0, _buffer.Length);
                return _buffer.Length;
            }
        }

        public byte[] Dequeue(int count)
        {
            using (MemoryStream memStream = new MemoryStream())
            {
                for (int i = 0; i < count; i++)
                {
                    memStream.WriteByte(this.extra_buffer.Dequeue());
                }
                return memStream.ToArray();
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            int writecount = 0;
            using (MemoryStream memStream = new MemoryStream(buffer))
            {
                memStream.Position = offset;
                while (writecount < count)
                {
                    byte[] packetBuffer = new byte[BasicPacket.PACKET_PAYLOAD_LENGTH];
                    int numbytes = (count - writecount);
                    int actualCount = Math.Min(BasicPacket.PACKET_PAYLOAD_LENGTH, numbytes);
                    int actualWrittenCount = memStream.Read(packetBuffer, 0, actualCount);
                    var newPacket = new BasicPacket();
                    newPacket.Init(0, packetBuffer, actualWrittenCount);

                    for (int i = 0; i < MAX_RETRY_PACKET_COUNT; i++)
                    {
                        if (WritePacket(newPacket))
                        {
                            break;
                        }
                        else
                        {
                            if (i == (MAX_RETRY_PACKET_COUNT - 1))
                            {
                                throw new Exception("Failed to send packet after" + MAX_RETRY_PACKET_COUNT + "attempts...");
                            }
                            Thread.Sleep(RETRY_DELAY_MS);

                        }
                    }

                    writecount += actualWrittenCount;
                }
            }
        }

        private void SendAck()
        {
            this.BaseStream.WriteByte((byte)PacketType.ACK); //sends 0x01 is our 'ACK' behavior
        }

        private void SendNak()
        {
            this.BaseStream.WriteByte((byte)PacketType.NAK); //sends 0x10 as our NAK behavior
        }

        private bool WritePacket(BasicPacket packet_to_write)
        {
            bool retVal;

            try
            {
                var rawBytes = packet_to_write.RawPacket;
                this.BaseStream.Write(rawBytes, 0, rawBytes.Length);
                var ackType = (PacketType)this.BaseStream.ReadByte();

                switch (ackType)
                {
                    case PacketType.ACK:
                        retVal = true;
                        break;
                    case PacketType.NAK:
                        retVal = false;
                        break;

                    default:
                        retVal = false;
                        break;
                }
            }
            catch (Exception)
            {
                retVal = false;
            }



            return retVal;
        }
    }
}
