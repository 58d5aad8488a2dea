/*
 * An SipcException that also carries an integer Code, fixed by every constructor.
 */
namespace Zaldefen.Common.Net.SimpleIpc;

public class PreconditionException : SipcException
{
  public int Code { get; }

  public PreconditionException(int code) { Code = code; }

  public PreconditionException(int code, string message)
      : base(message) { Code = code; }

  public PreconditionException(int code, string message, Exception cause)
      : base(message, cause) { Code = code; }
}
