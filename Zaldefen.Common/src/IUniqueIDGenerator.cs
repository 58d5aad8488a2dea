/*
 * Declares a source of long identifiers returned by GetUniqueID.
 */
namespace Zaldefen.Common;

public interface IUniqueIDGenerator
{
    long GetUniqueID();
}
