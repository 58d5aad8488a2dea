/*
 * Turns strings into Base64 AES ciphertext and back, using one static key and IV shared by every
 * instance and call, so equal plaintexts give equal ciphertexts. Encrypt writes text through a
 * CryptoStream into memory, and Decrypt runs the reverse chain from Base64.
 */
using System.Security.Cryptography;
using static System.Text.Encoding;
using System;
using System.IO;
using System.Linq;

namespace Tordenia.Licensing
{
    public class BasicCryptographySystem : ICryptographySystem
    {
        private const string PRIVATE_KEY_CONSTANT = "<PRIVATE-KEY-PLACEHOLDER>";

        // Must have 16 bytes
        private static readonly byte[] Key = UTF8.GetBytes(LicensingSettings.AesKey).Concat(new byte[16]).Take(16).ToArray();

        // Must have 16 bytes
        private static readonly byte[] IV = UTF8.GetBytes(LicensingSettings.AesIV).Take(16).ToArray();

        public string Encrypt(string toEncrpyt)
        {
            using Aes aesAlg = Aes.Create();
            aesAlg.Key = Key;
            aesAlg.IV = IV;

            // Create an encryptor to perform the stream transform.
            ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

            // Create the streams used for encryption.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                using (StreamWriter writer = new StreamWriter(csEncrypt))
                {
                    writer.Write(toEncrpyt);
                }

                // The writer and CryptoStream must be disposed first so the final padded block is
                // flushed into the buffer.
                return System.Convert.ToBase64String(memoryStream.ToArray());
            }
        }

        public string Decrypt(string cipher)
        {
            using var aesAlg = Aes.Create();
            aesAlg.Key = Key;
            aesAlg.IV = IV;

            // Create a decrytor to perform the stream transform.
            ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

            // Create the streams used for decryption.
            using MemoryStream memoryStream = new MemoryStream(System.Convert.FromBase64String(cipher));
            using CryptoStream csDecrypt = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);
            using StreamReader reader = new StreamReader(csDecrypt); 
            // Non-Base64 input throws FormatException, and bad padding throws
            // CryptographicException.
            return reader.ReadToEnd();
        }
    }
}
