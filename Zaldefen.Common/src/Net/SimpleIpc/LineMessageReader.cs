/*
 * Parses messages from a stream: a start line holding a signal word plus a method or numeric code,
 * name:value header lines, a blank line, then Content-Length bytes of body. GetNextRequest and
 * GetNextResponse read until a message of the wanted kind arrives, parsing and reporting others
 * through events on the way. Header lines and body are fed into MD5 and compared with an optional
 * Checksum header, which LineMessageWriter builds the same way.
 */
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;

namespace Zaldefen.Common.Net.SimpleIpc;

public class LineMessageReader : IDisposable
{

  private const string COMMAND_START = "PMXREQ ";
  private const string RSPCODE_START = "PMXRSP ";
  private const string ACKCODE_START = "PMXACK ";

  /// <summary>
  /// Start lines match these values followed by a space, and leading characters that are not the
  /// first letter of one of them are skipped.
  /// </summary>
  public string AcknowledgeSignal { get; set; } = "PMXACK";
  public string RequestSignal { get; set; } = "PMXREQ";
  public string ResponseSignal { get; set; } = "PMXRSP";

  public event EventHandler<ISipcRequest> RequestRecieved;
  public event EventHandler<SipcException<ISipcRequest>> RequestReadError;

  public event EventHandler<ISipcResponse> ResponseRecieved;
  public event EventHandler<SipcException<ISipcResponse>> ResponseReadError;

  public event EventHandler<ISipcResponse> AcknowledgeRecieved;

  private readonly BinaryReader iStream;
  private readonly Encoding encoding;

  public LineMessageReader(Stream stream) : this(stream, Encoding.ASCII) { }

  public LineMessageReader(Stream stream, Encoding encoding)
  {
    if (!stream.CanRead)
      throw new ArgumentException("Stream must be readable.");
    iStream = new BinaryReader(stream, encoding);
    this.encoding = encoding;
  }

  public ISipcRequest GetNextRequest() =>
      GetNext<ISipcRequest>();

  public ISipcResponse GetNextResponse() =>
      GetNext<ISipcResponse>();

  public void Close()
  {
    iStream.Close();
  }

  private const string NEWLINE = "\r\n";

  /// <summary>
  /// Loops because a message of the other kind is still parsed, raising its event, then dropped: a
  /// response arriving during GetNextRequest gives null from the as-cast and reading goes on.
  /// Acknowledgements parse into SipcResponse, so GetNextResponse returns them too.
  /// </summary>
  private T GetNext<T>() where T : class, ISipcMessage
  {
    T msg = default;
    while (msg is null)
    {
      string line = GetLine(RequestSignal[0], ResponseSignal[0], AcknowledgeSignal[0]);
      if (line == null)
        return default;
      ISipcMessage nextMessage;
      try
      {
        if (line.StartsWith(RequestSignal + " "))
        {
          nextMessage = ParseRequest(line);
        }
        else if (line.StartsWith(ResponseSignal + " "))
        {
          nextMessage = ParseResponse(line);
        }
        else if (line.StartsWith(AcknowledgeSignal + " "))
        {
          nextMessage = ParseAcknowledge(line);
        }
        else
        {
          Trace.WriteLine("SIPC Parser recieved unparsable line:  '" + line + "'");
          throw new UnparsableMessageException("WTF does \"" + line + "\" mean?");
        }
      }
      catch (SipcException<ISipcResponse> ex)
      {
        // A bad message of the wanted kind is rethrown; one of the other kind is only reported and
        // skipped. Other exceptions, such as UnparsableMessageException or a FormatException from
        // a non-numeric code, propagate to the caller.
        ResponseReadError?.Invoke(this, ex);
        if (ex.BadMessage is T)
          throw;
        continue;
      }
      catch (SipcException<ISipcRequest> ex)
      {
        RequestReadError?.Invoke(this, ex);
        if (ex.BadMessage is T)
          throw;
        continue;
      }
      msg = nextMessage as T;
    }
    return msg;
  }

  private ISipcRequest ParseRequest(string startLine)
  {
    // Takes everything after the signal and its space: "PMXREQ getStatus" gives the method
    // "getStatus".
    string method = startLine.Substring(RequestSignal.Length + 1);
    SipcRequest req = new SipcRequest();
    req.Method = method;
    ParseMessageBody<SipcRequest, ISipcRequest>(req);
    RequestRecieved?.Invoke(this, req);
    return req;
  }

  private ISipcResponse ParseResponse(string startLine)
  {
    string code = startLine.Substring(ResponseSignal.Length + 1);
    SipcResponse rsp = new SipcResponse();
    rsp.Code = int.Parse(code.Trim());
    ParseMessageBody<SipcResponse, ISipcResponse>(rsp);
    ResponseRecieved?.Invoke(this, rsp);
    return rsp;
  }

  private ISipcResponse ParseAcknowledge(string startLine)
  {
    string code = startLine.Substring(AcknowledgeSignal.Length + 1);
    SipcResponse rsp = new SipcResponse();
    rsp.Code = int.Parse(code.Trim());
    ParseMessageBody<SipcResponse, ISipcResponse>(rsp);
    AcknowledgeRecieved?.Invoke(this, rsp);
    return rsp;
  }

  /// <summary>
  /// Reads header lines up to an empty one, then the body, hashing as it goes. A short body throws
  /// first, then a checksum mismatch; lines without a colon are reported last through
  /// BadHeaderException, after the whole message has been read.
  /// </summary>
  private void ParseMessageBody<T, ExType>(T msg)
    where T : SipcMessage, ExType
    where ExType : ISipcMessage
  {
    HashSet<string> badHeaders = new HashSet<string>();
    using (HashAlgorithm hash = MD5.Create())
    {
      // The newline is kept so the hashed bytes match each header line as the writer hashed it,
      // CRLF included.
      string line = GetLine(false);
      string lineOnly = line.Substring(0, line.Length - NEWLINE.Length);
      while (!string.IsNullOrEmpty(lineOnly))
      {
        // Splits on the first colon only, so "Time:12:30" gives name "Time" and value "12:30"; the
        // value is not trimmed, and a repeated name keeps its first value.
        string[] nameValue = lineOnly.Split(':', 2);
        if (nameValue.Length == 2)
        {
          if (!msg.Headers.ContainsKey(nameValue[0]))
            msg.Headers.Add(nameValue[0], nameValue[1]);
          // The Checksum line is left out of the hash, since the writer computes the digest before
          // adding that header.
          if (nameValue[0] != "Checksum")
          {
            byte[] data = encoding.GetBytes(line);
            hash.TransformBlock(data, 0, data.Length, null, 0);
          }
        }
        else
        {
          badHeaders.Add(lineOnly);
        }
        line = GetLine(false);
        lineOnly = line.Substring(0, line.Length - NEWLINE.Length);
      }


      int size = msg.Headers.GetInt32("Content-Length", 0);
      if (size > 0)
      {
        int totalIn = 0;
        MemoryStream body = new MemoryStream();
        byte[] chunk = new byte[System.Math.Min(size, 4096)];
        int lastIn;
        do
        {
          // Reads at most the remaining count, so bytes of the next message are not consumed; a
          // Read of 0 means the stream ended early.
          lastIn = iStream.Read(chunk, 0, System.Math.Min(chunk.Length, size - totalIn));
          body.Write(chunk, 0, lastIn);
          hash.TransformBlock(chunk, 0, lastIn, null, 0);
          totalIn += lastIn;
        } while (totalIn != size && lastIn > 0);
        if (totalIn != size)
          throw new SipcException(string.Format("Error reading message body:  {0} bytes read, {1} bytes expected.", totalIn, size));
        body.Position = 0;
        msg.Content = body;
      }
      hash.TransformFinalBlock(Array.Empty<byte>(), 0, 0);
      string checksum = msg.Headers.Get("Checksum", string.Empty);
      if (!string.IsNullOrEmpty(checksum))
      {
        byte[] hash2 = hash.Hash;
        // The header holds two hex digits per digest byte, so MD5's 16 bytes need 32 characters.
        if (checksum.Length / 2 != hash2.Length)
          throw new SipcException("Mismatched hash length!");
        for (int i = 0; i < hash.Hash.Length; i++)
        {
          byte b = byte.Parse(checksum.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
          if (b != hash2[i])
            throw new FailedHashException<ExType>(msg);
        }
      }
      if (badHeaders.Count > 0)
        throw new BadHeaderException<ExType>(msg, badHeaders);
    }
  }

  private string GetLine(params char[] mustStart) =>
    GetLine(true, mustStart);

  /// <summary>
  /// Reads one character at a time, with ind counting how much of CRLF has just been seen; any
  /// other character resets it. When mustStart is not empty, characters before an accepted first
  /// one are discarded and only non-zero ones are traced.
  /// </summary>
  private string GetLine(bool stripNewline, params char[] mustStart)
  {
    StringBuilder sb = new StringBuilder();
    int ind = 0;
    while (true)
    {
      char c = iStream.ReadChar();
      if (sb.Length < 1 && mustStart.Length > 0
        && !mustStart.Contains(c))
      {
        Trace.WriteLineIf((c != '\0'), $"SIPC parser recieved unexpected pre-message character:  '{c}'(0x{(byte)c:X2})");
        continue;
      }
      sb.Append(c);
      if (c == NEWLINE[ind])
      {
        ind++;
        if (ind < NEWLINE.Length)
          continue;
        if (stripNewline)
          sb.Remove(sb.Length - NEWLINE.Length, NEWLINE.Length);
        return sb.ToString();
      }
      ind = 0;
    }
  }

  #region IDisposable Support

  private bool disposedValue;

  protected virtual void Dispose(bool disposing)
  {
    if (!disposedValue)
    {
      if (disposing)
      {
        iStream.Dispose();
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
