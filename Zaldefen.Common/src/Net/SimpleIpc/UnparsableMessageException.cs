/*
 * Thrown by LineMessageReader for a start line matching no signal; an IOException through
 * SipcException.
 */
namespace Zaldefen.Common.Net.SimpleIpc;

public class UnparsableMessageException : SipcException
{
  public UnparsableMessageException() { }

  public UnparsableMessageException(string message) : base(message) { }

  public UnparsableMessageException(string message, Exception cause)
      : base(message, cause) { }
}
