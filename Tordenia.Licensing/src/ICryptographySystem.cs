/*
 * Contract for reversible string encryption, where Decrypt undoes Encrypt.
 */
using System.Security.Cryptography;

namespace Tordenia.Licensing
{
    public interface ICryptographySystem
    {
        string Encrypt(string toEncrpyt);
        string Decrypt(string cipher);
    }
}
