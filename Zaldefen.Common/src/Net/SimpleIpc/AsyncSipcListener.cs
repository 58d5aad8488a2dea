using Zaldefen.Common.Util;

#nullable enable
namespace Zaldefen.Common.Net.SimpleIpc;

using System.IO;
using System.Threading.Tasks;

/// <summary>
///     Responsible for decoding messages from the stream and passing the request to the SIPCRouter to get
///     the response.
///     This listener is functionally equivalent to the <see cref="SipcListener" /> but the handling is delegated out to a
///     task in the background. Because of that, any raw data stream can't be intercepted. The pattern
///     should be understood as incompatible with SIPC over serial, but will Work well for TCP and Websockets.
/// </summary>
internal class AsyncSipcListener : SipcListener
{
    internal AsyncSipcListener
        (ISipcRouter router, Stream iStream, LineMessageWriter oStream) : base(router, iStream, oStream) { }

    /// <summary>
    ///     This method acts as an intercepting of the base method so that message handling can go through another container.
    /// </summary>
    /// <param name="req"></param>
    protected override void HandleRequest(ISipcRequest req)
    {
        Task.Run(() => { base.HandleRequest(req); });
    }
}
