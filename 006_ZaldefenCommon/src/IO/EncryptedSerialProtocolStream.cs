namespace Zaldefen.Common.IO
{
    using System;
    using System.IO;
    using System.Linq;
    public class EncryptedSerialProtocolStream : WrapperStream
    {
        public EncryptedSerialProtocolStream(Stream baseStream) : base(baseStream)
        {
        }

        public EncryptedSerialProtocolStream(Stream baseStream, bool leaveOpen) : base(baseStream, leaveOpen)
        {  

        }

        public override void Write(byte[] buffer, int offset, int count)
        {
           using(var provider = new DesCryptographyProvider())
            {
                var bufferToWrite = provider.Encrypt(buffer).ToArray();
                BaseStream.Write(bufferToWrite, offset, bufferToWrite.Length);
            }            
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            using(var provider = new DesCryptographyProvider())
            {
                var toRead = ReadAllBytes(BaseStream);
                var encryptedBuffer = provider.Decrypt(toRead).ToArray();
                Buffer.BlockCopy(encryptedBuffer, offset, buffer, 0, count);
                return count;
            }
        }

        private byte[] ReadAllBytes(Stream stream)
        {
            using (var ms = new MemoryStream())
            {
                int read;
                var buffer = new byte[4096];
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

    }
}
