/*
 * Declares loading an object's state from a BinaryReader.
 */
using System.IO;

namespace Zaldefen.Common.IO;

public interface IBinaryReadable
{
    void LoadBinaryStream(BinaryReader reader);
}
