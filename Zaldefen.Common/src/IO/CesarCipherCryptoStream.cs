/*
 * Stream wrapper that applies a CesarCipherCryptoProvieder with its default key to the bytes read
 * from or written to the given base stream.
 */
namespace Zaldefen.Common.IO
{
    using System.IO;

    public class CesarCipherCryptoStream : CustomCryptoStream
    {
        public CesarCipherCryptoStream(Stream baseStream)
            : base(baseStream, new CesarCipherCryptoProvieder())
        {
        }
    }
}
