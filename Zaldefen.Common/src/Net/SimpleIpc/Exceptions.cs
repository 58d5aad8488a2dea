/*
 * Exception types for SimpleIpc: one raised when a request meets a closed client, and a generic
 * one carrying the message that failed its checksum.
 */
namespace Zaldefen.Common.Net.SimpleIpc;

public class ClientClosedException : SipcException
{
    public ClientClosedException() : base(SipcErrorStrings.ClientClosed) { }
}

public class FailedHashException<T> : SipcException<T> where T : ISipcMessage
{
    private const string DEFAULT_MESSAGE = "Message failed checksum.";

    public FailedHashException(T badMessage) : base(badMessage, DEFAULT_MESSAGE) { }

    public FailedHashException(T badMessage, string message) : base(badMessage, message) { }
}
