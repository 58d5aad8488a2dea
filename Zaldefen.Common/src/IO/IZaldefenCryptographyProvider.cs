/*
 * Declares disposable encryption and decryption over byte sequences.
 */
using System;
using System.Collections.Generic;

namespace Zaldefen.Common.IO;

public interface IZaldefenCryptographyProvider : IDisposable
{
    IEnumerable<byte> Encrypt(IEnumerable<byte> data);

    IEnumerable<byte> Decrypt(IEnumerable<byte> data);
}
