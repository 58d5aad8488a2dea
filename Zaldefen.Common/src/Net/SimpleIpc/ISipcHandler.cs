/*
 * Declares turning an ISipcRequest into an ISipcResponse.
 */
namespace Zaldefen.Common.Net.SimpleIpc;

public interface ISipcHandler
{
    ISipcResponse HandleIt(ISipcRequest request);
}
