/*
 * Declares encrypt and decrypt operations on a range of a byte array, with settable Key and IV.
 */
namespace Zaldefen.Common.IO;

public interface ICryptoProvider
{
    byte[] Key { get; set; }
    byte[] IV { get; set; }

    int Encrypt(byte[] buffer, int offset, int count);

    int Decrypt(byte[] buffer, int offset, int count);
}
