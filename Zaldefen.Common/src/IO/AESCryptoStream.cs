/*
 * Stream wrapper that encrypts written bytes and decrypts read bytes with a default-keyed
 * AESCryptoProvider.
 */
namespace Zaldefen.Common.IO
{
    using System.IO;

    public class AESCryptoStream : CustomCryptoStream
    {
        public AESCryptoStream(Stream baseStream)
            : base(baseStream, new AESCryptoProvider())
        {
        }
    }
}
