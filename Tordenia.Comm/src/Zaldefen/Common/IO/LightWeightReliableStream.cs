using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Zaldefen.Common.Collections;
using Zaldefen.Common.IO;

namespace Zaldefen.Common.IO
{
    public class LightWeightReliableStream : WrapperStream
    {
        //assume that any data that is sent has been streamed to a byte array, a length assumed...
        //assume that stream ends will send a NAK etc...
        //lightweight reliable protocol..
        //STATE MACHINE...

        //----READ DATA STATE MACHINE----
        //read in data if not any key bytes throw it away (unless a length)...
        //compute checksum, ensure that it is correct -send acknowledgment signal if trust...
        //if not trusted send a NAK

        //----SEND DATA STATE MACHINE----
        // send data, read checksum from other thing - if checksum sumeted wrong, send NAK
        // await acknowledgement
        // get acknowledgment out, return success code if trusted...
        // if not send NAK, send data resend...

        const int RETRY_COUNT = 3;
        const int HEADER_LENGTH = 2 + sizeof(int); //length + checksum

        const int QUEUE_BUFFER_SIZE = 1024 * 40;

        const byte ACK = 0x20;
        const byte NAK = 0x40;

        const byte ERR_BAD_CRC = 0xA5;
        const byte ERR_READ_TIMEOUT = 0x5A;

        static ushort[] table;
        public ushort polynomial = 0x8408;

        RingBuffer<byte> extra_buffer = new RingBuffer<byte>(QUEUE_BUFFER_SIZE);

        readonly byte[] header_buffer = new byte[HEADER_LENGTH];

        public override int ReadTimeout { 
            get => this.BaseStream.ReadTimeout;
            set => this.BaseStream.ReadTimeout = value;
        }
        public override int WriteTimeout { 
            get => this.BaseStream.WriteTimeout;
            set => this.BaseStream.WriteTimeout = value;
        }

        public LightWeightReliableStream(Stream baseStream) : base(baseStream)
        {
            if (table == null)
            {
                table = new ushort[256];
                for (ushort i = 0; i < table.Length; ++i)
                {
                    ushort value = 0;
                    ushort temp = i;
                    for (byte j = 0; j < 8; ++j)
                    {
                        if (((value ^ temp) & 0x0001) != 0)
                            value = (ushort)((value >> 1) ^ polynomial);
                        else
                            value >>= 1;
                        temp >>= 1;
                    }
                    table[i] = value;
                }
            }
        }

        private int ReadInData()
        {
            //THREE ATTEMPTS TO READ DATA UNTIL WE FAIL
            for (int retry = 0; retry < RETRY_COUNT; ++retry)
            {
                try
                {
                    //READ THE SIZE OF THIS PACKET
                    BaseStream.ReadExactly(header_buffer, 0, header_buffer.Length);

                    ushort checksum = BitConverter.ToUInt16(header_buffer, 0);
                    int length = BitConverter.ToInt32(header_buffer, 2);


                    //READ IN THE REST OF THE PACKET BASED ON THE SIZE
                    byte[] buffer = new byte[length];
                    BaseStream.ReadExactly(buffer, 0, length);

                    //TRUST THE DATA, ENQUEUE IT, AND RETURN SUCCESS
                    if (ComputeChecksumFromByteArray(buffer, 0, buffer.Length) == checksum)
                    {
                        Enqueue(buffer);
                        SendACK();
                        return buffer.Length;
                    }

                    //UNTRUSTED, SO SEND NAK FOR CORRUPT STREAM AND RETRY...
                    SendNAK(ERR_BAD_CRC);
                    continue;
                }
                catch (TimeoutException)
                {
                    SendNAK(ERR_READ_TIMEOUT);
                    continue;
                    //THIS IS A LEGAL EXCEPTION AND SHOULD BE LET HAPPEN... UPPER LEVEL SHOULD HANDLE IN A CLOSED CONTEXT
                }
                catch (Exception e)
                {
                    Dispose();
                    throw new Exception("[ LightweightReliableStream.ReadInData ]> Failure to read in data...", e);
                }
            }

            Dispose();
            throw new Exception("Failure to read data in at correct time...");
        }

        private byte ReadNAKError()
        {
            byte error_code = (byte)BaseStream.ReadByte();
            switch (error_code)
            {
                case ERR_READ_TIMEOUT:
                    break;
            }
            return error_code;
        }

        private void SendNAK(byte error_code)
        {
            Flush();
            BaseStream.WriteByte(NAK);
            BaseStream.WriteByte(error_code);
        }

        private void SendACK()
        {
            BaseStream.WriteByte(ACK);
        }

        private void Enqueue(byte[] data)
        {
            extra_buffer.Enqueue(data);
        }

        private void Dequeue(byte[] buffer, int offset, int count)
        {
            extra_buffer.Dequeue(buffer, offset, count);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            byte[] checksum = BitConverter.GetBytes(ComputeChecksumFromByteArray(buffer, offset, count));
            byte[] length = BitConverter.GetBytes(count);
            byte[] payload = new byte[HEADER_LENGTH + count];

            int index = 0;

            for (int i = 0; i < checksum.Length; ++i)
            {
                payload[index] = checksum[i];
                ++index;
            }

            for (int i = 0; i < length.Length; ++i)
            {
                payload[index] = length[i];
                ++index;
            }

            for (var i = 0; i < count; ++i)
            {
                payload[index] = buffer[offset + i];
                ++index; 
            }


            for (int retry = 0; retry < RETRY_COUNT; ++retry)
            {
                BaseStream.Write(payload, 0, HEADER_LENGTH + count);
                int response = BaseStream.ReadByte();
                switch (response)
                {
                    case ACK:
                        //SUCCESS, RETURN
                        return;
                    case NAK:
                        ReadNAKError();
                        Thread.Sleep(50);
                        Flush();
                        continue;
                    default:
                        //DEFAULT CASE MEANS THAT WE 'CORRUPTED' THIS STREAM... FLUSH AND RESEND...
                        Thread.Sleep(50);
                        Flush();
                        break;
                }
            }

            throw new IOException("[ LightweightReliableStream.Write ]> Failure to write data...");
        }

        public override void Flush()
        {
            int readTimeout = ReadTimeout;
            ReadTimeout = 10;
            using (MemoryStream stm = new MemoryStream())
            {
                try
                {
                    BaseStream.CopyTo(stm);
                }
                catch (Exception)
                {
                    //JUST EAT THE EXCEPTION AS IT MEANS WE HAVE CLEARED THE BUFFER...
                }
            }
            ReadTimeout = readTimeout;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            while (count > 0 && extra_buffer.Count == 0)
            {
                //assume that we need to read in
                ReadInData();
            }

            int available = System.Math.Min(count, extra_buffer.Count);
            Dequeue(buffer, offset, available);

            return available;
        }

        public ushort ComputeChecksumFromByteArray(byte[] bytes, int offset, int count)
        {
            ushort value = 0;
            for (int i = offset; i < offset + count; ++i)
            {
                var index = (byte)(value ^ bytes[i]);
                value = (ushort)((value >> 8) ^ table[index]);
            }
            return value;
        }

        protected override void Dispose(bool disposing)
        {
            BaseStream.Dispose();
            base.Dispose(disposing);
        }
    }
}
