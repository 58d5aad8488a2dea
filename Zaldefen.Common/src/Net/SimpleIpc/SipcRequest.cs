/*
 * A request names its Method; a Tag header means the sender expects a response.
 */
namespace Zaldefen.Common.Net.SimpleIpc;

public class SipcRequest : SipcMessage, ISipcRequest
{

  public string Method { get; set; }

  public bool ExpectResponse => Headers.ContainsKey("Tag");

  public string Tag => Headers.Get("Tag", (string)null);
}
