/*
 * Adds a tag, a method name and a response flag to a message.
 */
namespace Zaldefen.Common.Net.SimpleIpc;

public interface ISipcRequest : ISipcMessage
{
    string Tag { get; }

    string Method { get; }

    bool ExpectResponse { get; }
}
