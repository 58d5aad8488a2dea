/*
 * Stream wrapper that passes each byte range through an ICryptoProvider: data read from the base
 * is decrypted after reading, and data written is encrypted before writing.
 */
namespace Zaldefen.Common.IO
{
    using System.IO;
    public class CustomCryptoStream : WrapperStream
    {
        #region Fields

        private ICryptoProvider _cryptoProvider;

        #endregion

        #region Constructors and Destructors

        public CustomCryptoStream(Stream baseStream, ICryptoProvider provider)
            : base(baseStream)
        {
            this._cryptoProvider = provider;
        }

        #endregion

        #region Public Methods and Operators

        public override int Read(byte[] buffer, int offset, int count)
        {
            int num = base.Read(buffer, offset, count);
            // Only num, the count actually read, is decrypted, and the provider's return value
            // becomes the result.
            return this._cryptoProvider.Decrypt(buffer, offset, num);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // The providers in this document encrypt in place, so with them the caller's buffer
            // holds the encrypted bytes after Write returns.
            this._cryptoProvider.Encrypt(buffer, offset, count);
            base.Write(buffer, offset, count);
        }

        #endregion
    }
}
