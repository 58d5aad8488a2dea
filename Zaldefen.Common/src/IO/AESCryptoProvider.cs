/*
 * Encrypts and decrypts a byte range of the caller's array in place with AES, using a 128-bit key
 * and block and no padding. The key and IV are settable properties. Each call first copies the
 * range, so the cipher reads the untouched input while its output is written back over the same
 * range. Encrypt and Decrypt use the same key, IV and block settings, so one reverses the other
 * for a range made of whole 16-byte blocks.
 */
namespace Zaldefen.Common.IO
{
    using System.IO;
    using System.Security.Cryptography;

    /// <summary>
    /// Implementation of a custom cipher
    /// </summary>
    public class AESCryptoProvider : ICryptoProvider
    {
        #region Constructors and Destructors

        /// <summary>
        /// Sets a default 16-byte key and 16-byte IV; assign Key and IV before calling Encrypt or
        /// Decrypt to use other values.
        /// </summary>
        public AESCryptoProvider()
        {
            this.Key = new[] { (byte)0x00, (byte)0x11, (byte)0x22, (byte)0x33, (byte)0x44, (byte)0x55, (byte)0x66, (byte)0x77, (byte)0x88, (byte)0x99, (byte)0xAA, (byte)0xBB, (byte)0xCC, (byte)0xDD, (byte)0xEE, (byte)0xFF };
            this.IV = new[] { (byte)0xFF, (byte)0xEE, (byte)0xDD, (byte)0xCC, (byte)0xBB, (byte)0xAA, (byte)0x99, (byte)0x88, (byte)0x77, (byte)0x66, (byte)0x55, (byte)0x44, (byte)0x33, (byte)0x22, (byte)0x11, (byte)0x00 };
        }

        #endregion

        #region Public Properties

        public byte[] Key { get; set; }

        public byte[] IV { get; set; }

        #endregion

        #region Public Methods and Operators

        public int Decrypt(byte[] buffer, int offset, int count)
        {
            using (var aes = new AesCryptoServiceProvider())
            {
                aes.KeySize = 128;
                aes.BlockSize = 128;
                aes.Key = this.Key;
                aes.IV = this.IV;
                aes.Padding = PaddingMode.None;

                // The clone is the read side and the second stream writes into the original array
                // at offset, so decrypted bytes replace the ciphertext without the reader seeing
                // them.
                using (var source = new MemoryStream((byte[])buffer.Clone(), offset, count, false))
                using (var stream = new MemoryStream(buffer, offset, count, true))
                using (var transform = aes.CreateDecryptor())
                using (var cStream = new CryptoStream(source, transform, CryptoStreamMode.Read))
                {
                    int b = -1;
                    while ((b = cStream.ReadByte()) != -1)
                    {
                        stream.WriteByte((byte)b);
                    }
                }
            }

            // With no padding the output is as long as the input, which is why count is returned
            // unchanged.
            return count;
        }

        public int Encrypt(byte[] buffer, int offset, int count)
        {
            using (var rijn = new RijndaelManaged())
            {
                rijn.KeySize = 128;
                rijn.BlockSize = 128;
                rijn.Key = this.Key;
                rijn.IV = this.IV;
                rijn.Padding = PaddingMode.None;

                // Disposing the CryptoStream, the innermost using, writes the final block into the
                // fixed-size stream over buffer before that stream is disposed.
                using (var source = new MemoryStream((byte[])buffer.Clone(), offset, count, false))
                using (var stream = new MemoryStream(buffer, offset, count, true))
                using (var transform = rijn.CreateEncryptor())
                using (var cStream = new CryptoStream(stream, transform, CryptoStreamMode.Write))
                {
                    int b = -1;
                    while ((b = source.ReadByte()) != -1)
                    {
                        cStream.WriteByte((byte)b);
                    }
                }
            }

            return count;
        }

        #endregion
    }   
}
