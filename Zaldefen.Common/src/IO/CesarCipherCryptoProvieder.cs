/*
 * Scrambles a byte range in place by XORing every byte with each key byte in turn, and reverses it
 * the same way, because XOR undoes itself. Encrypt and Decrypt both end in the same static routine
 * with the same Key, and each returns count.
 */
namespace Zaldefen.Common.IO
{
    using System.Linq;

    /// <summary>
    /// Implementation of a custom cipher
    /// </summary>
    public class CesarCipherCryptoProvieder : ICryptoProvider
    {
        #region Constructors and Destructors

        /// <summary>
        /// Default key of 3 bytes; IV is given the same bytes.
        /// </summary>
        public CesarCipherCryptoProvieder()
        {
            this.Key = new[] { (byte)0x11, (byte)0x22, (byte)0x44 };
            this.IV = new[] { (byte)0x11, (byte)0x22, (byte)0x44 };
        }

        #endregion

        #region Public Properties

        public byte[] Key { get; set; }

        public byte[] IV { get; set; }

        #endregion

        #region Public Methods and Operators

        public int Decrypt(byte[] buffer, int offset, int count)
        {
            return this.Do_Decrypt(buffer, offset, count);
        }

        public int Encrypt(byte[] buffer, int offset, int count)
        {
            return this.Do_Encrypt(buffer, offset, count);
        }
        #endregion

        #region Methods

        private int Do_Encrypt(byte[] plainText, int offset, int count)
        {
            return Do_Encrypt(plainText, offset, count, this.Key);
        }

        /// <summary>
        /// Decrypt a specified buffer
        /// </summary>
        /// <param name="ciphertext">ciphertext to decrypt</param>
        private int Do_Decrypt(byte[] ciphertext, int offset, int count)
        {
            // Decryption runs the encryption routine with the same key, since applying the same
            // XORs twice restores the input.
            return Do_Encrypt(ciphertext, offset, count, this.Key);
        }

        private static int Do_Encrypt(byte[] plaintext, int offset, int count, byte[] key)
        {
            // Example with key {0x01, 0x02}: byte 0x10 becomes 0x10^0x01^0x02 = 0x13, and a second
            // pass turns 0x13 back into 0x10; an empty key leaves the bytes unchanged.
            for (int i = offset; i < offset + count; i++)
            {
                foreach (byte b in key)
                {
                    plaintext[i] = (byte)(plaintext[i] ^ b);
                }
            }

            return count;
        }

        private static int Do_Decrypt(byte[] ciphertext, int offset, int count, byte[] key)
        {
            var dKey = key.Reverse().ToArray();
            return Do_Encrypt(ciphertext, offset, count, dKey);
        }

        #endregion
    }
}
