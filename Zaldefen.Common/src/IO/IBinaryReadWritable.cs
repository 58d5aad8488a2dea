/*
 * A type that both reads itself from and writes itself to binary data.
 */
namespace Zaldefen.Common.IO;

public interface IBinaryReadWritable : IBinaryReadable, IBinaryWritable
{
}
