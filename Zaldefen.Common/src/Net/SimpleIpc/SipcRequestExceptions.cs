/*
 * Exceptions for a failed request, keeping its method and tag; the timeout variant adds the
 * timeout and attempt counts.
 */
namespace Zaldefen.Common.Net.SimpleIpc;

public class SipcRequestException : SipcException
{
  public string Method { get; }
  public string Tag { get; }

  public SipcRequestException(string method, string tag, string message)
    : base(message)
  {
    Method = method;
    Tag = tag;
  }
}

public class SipcRequestTimeoutException : SipcRequestException
{
  public TimeSpan Timeout { get; }

  public bool AckRecieved { get; }

  public int Attempt { get; }

  public int MaxAttempts { get; }

  /// <summary>
  /// Picks the acknowledged or unacknowledged message format by ackRecieved and fills it with
  /// method, tag, timeout in milliseconds, attempt and maxAttempts, in that order.
  /// </summary>
  public SipcRequestTimeoutException(string method, string tag, TimeSpan timeout, bool ackRecieved,
    int attempt, int maxAttempts) : base(method, tag,
    string.Format(ackRecieved ? SipcErrorStrings.MessageTimeoutAck : SipcErrorStrings.MessageTimeoutNoAck,
      method, tag, timeout.TotalMilliseconds, attempt, maxAttempts))
  {
    Timeout = timeout;
    AckRecieved = ackRecieved;
    Attempt = attempt;
    MaxAttempts = maxAttempts;
  }

  /// <summary>
  /// Takes a ready message instead of building one.
  /// </summary>
  public SipcRequestTimeoutException(string method, string tag, TimeSpan timeout, bool ackRecieved,
    int attempt, int maxAttempts, string message) : base(method, tag, message)
  {
    Timeout = timeout;
    AckRecieved = ackRecieved;
    Attempt = attempt;
    MaxAttempts = maxAttempts;
  }
}
