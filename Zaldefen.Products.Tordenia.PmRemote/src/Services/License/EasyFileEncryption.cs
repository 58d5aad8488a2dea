/*
 * Encrypts a text with a password for storing in a file: AES with a key derived from the password
 * (PBKDF2, random salt), the salt and IV kept in front of the cipher text, all as Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Zaldefen.Common.Crypto;

public static class EasyFileEncryption
{
    private const int SaltSize = 16;
    private const int Iterations = 100_000;

    public static string EncryptString(string plainText, string password)
    {
        var salt = RandomNumberGenerator.GetBytes(SaltSize);
        using var aes = Aes.Create();
        aes.Key = Rfc2898DeriveBytes.Pbkdf2(password, salt, Iterations, HashAlgorithmName.SHA256, 32);
        aes.GenerateIV();
        var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
        var all = new byte[SaltSize + aes.IV.Length + cipher.Length];
        salt.CopyTo(all, 0);
        aes.IV.CopyTo(all, SaltSize);
        cipher.CopyTo(all, SaltSize + aes.IV.Length);
        return Convert.ToBase64String(all);
    }

    public static string DecryptString(string cipherText, string password)
    {
        var all = Convert.FromBase64String(cipherText);
        using var aes = Aes.Create();
        var salt = all.AsSpan(0, SaltSize).ToArray();
        var iv = all.AsSpan(SaltSize, aes.BlockSize / 8).ToArray();
        aes.Key = Rfc2898DeriveBytes.Pbkdf2(password, salt, Iterations, HashAlgorithmName.SHA256, 32);
        var plain = aes.DecryptCbc(all.AsSpan(SaltSize + iv.Length), iv);
        return Encoding.UTF8.GetString(plain);
    }
}
