/*
 * Two exception types: the non-generic one is an IOException, and the generic one records the
 * offending message in BadMessage, which LineMessageReader checks to decide between rethrowing and
 * skipping.
 */
namespace Zaldefen.Common.Net.SimpleIpc;

public class SipcException : IOException
{
  public SipcException() { }
  public SipcException(string message) : base(message) { }
  public SipcException(string message, Exception cause)
      : base(message, cause) { }
}

public class SipcException<T> : Exception where T : ISipcMessage
{
  private readonly T badMessage;
  public T BadMessage => badMessage;

  public SipcException(T badMessage)
  {
    this.badMessage = badMessage;
  }

  public SipcException(T badMessage, string message)
      : base(message)
  {
    this.badMessage = badMessage;
  }

  public SipcException(T badMessage, string message, Exception cause)
      : base(message, cause)
  {
    this.badMessage = badMessage;
  }
}
