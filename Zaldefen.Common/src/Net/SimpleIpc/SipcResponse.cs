/*
 * A response with a numeric Code, which defaults to 0.
 */
namespace Zaldefen.Common.Net.SimpleIpc;

public class SipcResponse : SipcMessage, ISipcResponse
{

  public int Code { get; set; }

  public SipcResponse() : this(0) { }

  public SipcResponse(int code)
  {
    Code = code;
  }
}
