using System.IO;

namespace Zaldefen.Common.Net.SimpleIpc;

/// <summary>
/// Response carrying an integer code.
/// </summary>
public interface ISipcResponse : ISipcMessage
{
    int Code { get; }

    // From ISipcMessage but needs set
    new Stream Content { get; set; }
}
