/*
 * Declares a Cleanup method that takes no arguments.
 */
namespace Zaldefen.Common.Util;

public interface ICleanup
{
    void Cleanup();
}
