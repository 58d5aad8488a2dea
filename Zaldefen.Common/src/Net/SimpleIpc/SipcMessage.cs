
/*
 * Base for requests and responses: a header dictionary, read-only through ISipcMessage and
 * writable through Headers, plus an optional body stream.
 */
namespace Zaldefen.Common.Net.SimpleIpc;

public abstract class SipcMessage : ISipcMessage, IDisposable
{

  private readonly Dictionary<string, string> headers = new Dictionary<string, string>();

  IReadOnlyDictionary<string, string> ISipcMessage.Headers => headers;
  public IDictionary<string, string> Headers => headers;

  public bool HasContent => Content != null;

  public Stream Content { get; set; }

  private byte[] binaryData = [];

  #region IDisposable Support

  private bool disposedValue;

  protected virtual void Dispose(bool disposing)
  {
    if (!disposedValue)
    {
      if (disposing)
      {
        Content?.Dispose();
      }
      disposedValue = true;
    }
  }
  /// <summary>
  /// Explicit, so callers dispose through IDisposable; this also disposes Content.
  /// </summary>
  void IDisposable.Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
  #endregion IDisposable Support
}
