/*
 * Stream wrapper that DES-encrypts each written byte range as its own message. On reading, it
 * drains the base stream to its end and decrypts everything received. A new
 * DesCryptographyProvider is made and disposed for every Read and Write call.
 */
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
                // Each call emits its own padded ciphertext, so the bytes written are count
                // rounded up to the next multiple of 8, plus a full block when count is already a
                // multiple.
                var bufferToWrite = provider.Encrypt(buffer.Skip(offset).Take(count).ToArray()).ToArray();
                BaseStream.Write(bufferToWrite, 0, bufferToWrite.Length);
            }            
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            using(var provider = new DesCryptographyProvider())
            {
                // Blocks until the base stream's Read returns 0, then copies at most count
                // decrypted bytes into buffer at offset; with 20 decrypted bytes and a count of
                // 16, it returns 16.
                var toRead = ReadAllBytes(BaseStream);
                var encryptedBuffer = provider.Decrypt(toRead).ToArray();
                var copied = Math.Min(count, encryptedBuffer.Length);
                Buffer.BlockCopy(encryptedBuffer, 0, buffer, offset, copied);
                return copied;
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
