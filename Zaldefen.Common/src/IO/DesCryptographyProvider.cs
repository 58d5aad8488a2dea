/*
 * Encrypts and decrypts whole byte sequences with DES, using a fixed 8-byte key and IV and running
 * the data through a CryptoStream into a memory stream. Each instance creates one
 * DESCryptoServiceProvider and releases it in Dispose. Each call builds its own encryptor or
 * decryptor from that provider.
 */
namespace Zaldefen.Common.IO
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;

    public class DesCryptographyProvider : IZaldefenCryptographyProvider, IDisposable
    {
        private DESCryptoServiceProvider Provider { get; set; }

        private byte[] Key { get; set; } = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };

        private byte[] IV { get; set; } = new byte[] { 0x08, 0x07, 0x06, 0x05, 0x04, 0x03, 0x02, 0x01 };

        public DesCryptographyProvider()
        {
            this.Provider = new DESCryptoServiceProvider() { Key = this.Key, IV = this.IV };
        }

        public IEnumerable<byte> Decrypt(IEnumerable<byte> data)
        {
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, Provider.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    var bytes = data.ToArray();
                    cs.Write(bytes, 0, bytes.Length);
                }
                // ToArray is read after the CryptoStream is disposed, because disposing it writes
                // the final block; MemoryStream.ToArray still works once the stream is closed.
                return ms.ToArray();
            }
        }

        public IEnumerable<byte> Encrypt(IEnumerable<byte> data)
        {
            using (var ms = new MemoryStream())
            {
                // With the default PKCS7 padding the output grows to the next multiple of 8 bytes:
                // 10 bytes give 16, and 8 bytes also give 16.
                using (var cs = new CryptoStream(ms, Provider.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    var bytes = data.ToArray();
                    cs.Write(bytes, 0, bytes.Length);
                }
                return ms.ToArray();
            }
        }

        public void Dispose()
        {
            Provider.Dispose();
        }
    }
}
