/*
 * Adapts a function from request to response into an ISipcHandler; HandleIt only invokes the
 * stored function.
 */
namespace Zaldefen.Common.Net.SimpleIpc;

public class DelegateSipcHandler : ISipcHandler
{
    private readonly Func<ISipcRequest, ISipcResponse> handler;

    public DelegateSipcHandler(Func<ISipcRequest, ISipcResponse> handler)
    {
        this.handler = handler;
    }

    public ISipcResponse HandleIt(ISipcRequest request)
    {
        return handler.Invoke(request);
    }
}
