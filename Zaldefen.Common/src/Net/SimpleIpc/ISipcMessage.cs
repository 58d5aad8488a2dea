/*
 * Declares the shared message shape: read-only string headers and an optional content stream.
 */
using System.Collections.Generic;
using System.IO;

namespace Zaldefen.Common.Net.SimpleIpc;

public interface ISipcMessage
{
    IReadOnlyDictionary<string, string> Headers { get; }

    bool HasContent { get; }

    Stream Content { get; }
}
