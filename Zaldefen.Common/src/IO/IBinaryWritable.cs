/*
 * Declares storing an object's state to a BinaryWriter.
 */
using System.IO;

namespace Zaldefen.Common.IO;

public interface IBinaryWritable
{
    void StoreBinaryStream(BinaryWriter writer);
}
