/*
 * Maps a method name to its handler; SipcListener calls GetHandlerForMethod per request.
 */
namespace Zaldefen.Common.Net.SimpleIpc;

public interface ISipcRouter
{

    static ISipcRouter NullRouter = new BasicSipcRouter();

    ISipcHandler GetHandlerForMethod(string method);
}
