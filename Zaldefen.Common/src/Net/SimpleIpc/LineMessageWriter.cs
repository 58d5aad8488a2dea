/*
 * Writes requests, responses and acknowledgements in the format LineMessageReader parses.
 * WriteMessageContent buffers the start line, the caller's headers, then Content-Length, DateTime,
 * an optional Tag and finally Checksum, followed by a blank line; the body is copied straight from
 * its stream afterwards. The MD5 checksum covers each header line with its CRLF and the body
 * bytes, but not the start line or the Checksum line.
 */
using System.Security.Cryptography;
using System.Text;

namespace Zaldefen.Common.Net.SimpleIpc;

public class LineMessageWriter : IDisposable
{
  public string RequestSignal { get; set; } = "PMXREQ";
  public string ResponseSignal { get; set; } = "PMXRSP";

  public string AcknowledgeSignal { get; set; } = "PMXACK";

  private const string FMT_ATN = "{0} {1}";
  private const string FMT_HDR = "{0}:{1}";

  private readonly Encoding encoding;
  private readonly Stream oStream;

  public LineMessageWriter(Stream stream) : this(stream, Encoding.ASCII) { }

  public LineMessageWriter(Stream stream, Encoding encoding)
  {
    if (!stream.CanWrite)
      throw new ArgumentException("Stream must be writable.");
    oStream = stream;
    this.encoding = encoding;
  }

  /// <summary>
  /// Content is rewound so its full Length is both declared and sent, which needs a seekable
  /// stream.
  /// </summary>
  public void WriteRequest(string method, IEnumerable<KeyValuePair<string, string>> headers, string tag, Stream content)
  {
    if (content != null)
      content.Seek(0, SeekOrigin.Begin);
    WriteMessageContent(string.Format(FMT_ATN, RequestSignal, method), headers, tag, content);
  }

  public void WriteResponse(ISipcResponse response, string tag)
  {
    if (response.Content != null)
      response.Content.Seek(0, SeekOrigin.Begin);
    WriteMessageContent(string.Format(FMT_ATN, ResponseSignal, response.Code), response.Headers, tag, response.Content);
  }

  /// <summary>
  /// Acknowledgements carry no caller headers and no body, so Content-Length is 0.
  /// </summary>
  public void WriteAcknowledge(int code, string tag) =>
    WriteMessageContent(string.Format(FMT_ATN, AcknowledgeSignal, code), Array.Empty<KeyValuePair<string, string>>(), tag, null);

  private const string NEWLINE = "\r\n";

  protected void WriteMessageContent(string atnLine, IEnumerable<KeyValuePair<string, string>> headers, string tag, Stream binData)
  {
    List<KeyValuePair<string, string>> systemHeaders = new List<KeyValuePair<string, string>>();
    systemHeaders.Add(new KeyValuePair<string, string>("Content-Length", (binData?.Length.ToString() ?? 0.ToString())));
    // The "s" format writes a sortable timestamp without fractions or offset.
    systemHeaders.Add(new KeyValuePair<string, string>("DateTime", DateTime.UtcNow.ToString("s")));
    if (!string.IsNullOrEmpty(tag))
      systemHeaders.Add(new KeyValuePair<string, string>("Tag", tag));

    using MemoryStream sndBuf = new MemoryStream();
    using (HashAlgorithm hash = MD5.Create())
    {
      sndBuf.Write(encoding.GetBytes(atnLine + NEWLINE));
      // hash all of the word headers, put into the message stream
      foreach (var header in headers.Concat(systemHeaders))
      {
        var headerLine = string.Format(FMT_HDR, header.Key, header.Value) + NEWLINE;
        byte[] buf = encoding.GetBytes(headerLine);
        sndBuf.Write(buf);
        hash.TransformBlock(buf, 0, buf.Length, null, 0);
      }
      // hash all of the binary data, don't put into the stream.
      if (binData != null)
      {
        // Hashing reads the body to its end, so the position is restored for the later copy.
        long savePos = binData.Position;
        byte[] buf = new byte[4096];
        int byteCount;
        do
        {
          byteCount = binData.Read(buf);
          hash.TransformBlock(buf, 0, byteCount, null, 0);
        } while (byteCount > 0);
        binData.Seek(savePos, SeekOrigin.Begin);
      }
      hash.TransformFinalBlock(Array.Empty<byte>(), 0, 0);
      // add the final hash to the stream
      var sb = new StringBuilder();
      // Each digest byte becomes two uppercase hex digits, giving 32 characters for MD5.
      foreach (var b in hash.Hash)
        sb.AppendFormat("{0:X2}", b);
      sndBuf.Write(encoding.GetBytes(string.Format(FMT_HDR, "Checksum", sb.ToString()) + NEWLINE));
      // and the final NEWLINE to end the prelude
      // Notice how the prelude is now equal to a line.
      sndBuf.Write(encoding.GetBytes(NEWLINE));
    }
    sndBuf.Seek(0, SeekOrigin.Begin);
    // Holding the stream's lock over prelude and body keeps each message contiguous when several
    // writer calls share one stream.
    lock (oStream)
    {
      int save = oStream.CanTimeout ? oStream.ReadTimeout : -1;
      try
      {
        sndBuf.CopyTo(oStream);
        if (binData != null)
          binData.CopyTo(oStream);
      }
      finally
      {
        if (oStream.CanTimeout)
          oStream.ReadTimeout = save;
      }
    }
  }

  #region IDisposable Support

  private bool disposedValue;

  /// <summary>
  /// Disposing the writer also disposes the stream it was given.
  /// </summary>
  protected virtual void Dispose(bool disposing)
  {
    if (!disposedValue)
    {
      if (disposing)
      {
        oStream.Dispose();
      }
      disposedValue = true;
    }
  }

  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  #endregion IDisposable Support
}
