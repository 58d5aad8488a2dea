/*
 * Serves requests from a stream on a background thread: each is read with a LineMessageReader,
 * acknowledged if tagged, routed to a handler and answered through the given LineMessageWriter.
 * Responses and acknowledgements read from the same stream are passed on through the Async events.
 * Start and Stop lock the listener, and a read or write failure stops it and raises
 * AsyncReadError.
 */
using System.Diagnostics;

namespace Zaldefen.Common.Net.SimpleIpc;

internal class SipcListener : IDisposable
{

  protected readonly ISipcRouter router;
  private readonly Stream iStream;
  private readonly LineMessageReader reader;
  private readonly LineMessageWriter writer;

  public bool IsRunning => runThread != null;

  internal SipcListener(ISipcRouter router, Stream iStream, LineMessageWriter oStream)
  {
    this.router = router;
    this.iStream = iStream;
    reader = new LineMessageReader(iStream);
    writer = oStream;
    reader.ResponseRecieved += delegate (object _, ISipcResponse rsp)
    { AsyncResponseRecieved?.Invoke(this, rsp); };
    reader.AcknowledgeRecieved += delegate (object _, ISipcResponse rsp)
    { AsyncAcknowledgeRecieved?.Invoke(this, rsp); };
  }

  #region Control Methods

  private Thread runThread;
  private bool keepAlive;
  public event EventHandler<bool> RunningStatusChanged;

  public void Start()
  {
    if (disposedValue)
      throw new ObjectDisposedException("");
    lock (this)
    {
      if (IsRunning)
        return; // we're already running
      // keepAlive is set before the thread starts so Run's loop does not exit at once.
      runThread = new Thread(new ThreadStart(Run));
      runThread.Name = "SipcListener::WorkerThread";
      keepAlive = true;
      runThread.IsBackground = true;
      runThread.Start();
      NotifyRunningStatusChanged();
    }
  }

  public void Stop()
  {
    Thread oldThread;
    lock (this)
    {
      if (!IsRunning)
        return; // wasn't running anyway
      keepAlive = false;
      oldThread = runThread;
      if (runThread != null)
      {
        // Closing the reader closes its stream, which unblocks the worker's pending read so it
        // sees keepAlive is false.
        reader.Close();
        runThread = null;
      }
      NotifyRunningStatusChanged();
    }
    // Stop can run on the worker itself after a read or write error; joining its own thread would
    // never return, so that case skips the join.
    if (oldThread != null && oldThread != Thread.CurrentThread)
      oldThread.Join();
  }

  private void Run()
  {
    iStream.Flush();
    while (keepAlive)
    {
      ISipcRequest request;
      try
      {
        request = reader.GetNextRequest();
      }
      catch (Exception ex)
      {
        // After Stop the closed stream makes the read fail; with keepAlive already false that
        // failure is expected and ignored, and the loop ends.
        if (keepAlive)
        {
          AsyncReadError?.Invoke(this, ex);
          Stop();
        }
        continue;
      }
      try
      {
        HandleRequest(request);
      }
      catch { }
    }
  }

  protected void NotifyRunningStatusChanged() =>
    RunningStatusChanged?.Invoke(this, IsRunning);
  #endregion Control Methods

  public event EventHandler<ISipcResponse> AsyncResponseRecieved;
  public event EventHandler<ISipcResponse> AsyncAcknowledgeRecieved;

  public event EventHandler<Exception> AsyncReadError;

  /// <summary>
  /// A Tag both asks for an acknowledgement, sent with code 0 before handling, and marks the
  /// request as expecting a response.
  /// </summary>
  protected virtual void HandleRequest(ISipcRequest req)
  {
    string tag = req.Tag;
    if (req.Tag != null)
    {
      try
      {
        writer.WriteAcknowledge(0, tag);
      }
      catch (Exception ex)
      {
        Trace.TraceWarning($"{ex.GetType()}:  {ex.Message}", "SipcListener");
        AsyncReadError?.Invoke(this, ex);
        Stop();
        return;
      }
    }

    ISipcResponse response;
    ISipcHandler handler = router.GetHandlerForMethod(req.Method);
    try
    {
      if (handler != null)
        response = handler.HandleIt(req);
      else
      {
        Trace.WriteLine("Cannot find handler for SIPC request " + req.Method, "SipcListener");
        // A method with no handler is answered with code 404; a handler exception becomes code 500
        // with its message and type.
        response = new SipcResponse(404)
        {
          Headers =
          {
            { "ERROR.METHOD", req.Method },
            { "ERROR.CAUSE", "METHOD NOT FOUND" }
          }
        };
      }
    }
    catch (Exception ex)
    {
      response = new SipcResponse(500)
      {
        Headers =
                {
                    { "ERROR.METHOD", req.Method },
                    { "ERROR.CAUSE", ex.Message },
                    { "ERROR.TYPE", ex.GetType().ToString() },
                }
      };
    }

    try
    {
      if (req.ExpectResponse)
        writer.WriteResponse(response, tag);
    }
    catch (Exception ex)
    {
      // Traces the whole chain of inner exceptions before stopping.
      Trace.TraceWarning($"{ex.GetType()}:  {ex.Message}", "SipcListener");
      Exception inner = ex.InnerException;
      while (inner != null)
      {
        Trace.TraceWarning($"{inner.GetType()}:  {inner.Message}", "SipcListener");
        inner = inner.InnerException;
      }
      Stop();
      AsyncReadError?.Invoke(this, ex);
    }

  }


  #region IDisposable Support

  private bool disposedValue;

  /// <summary>
  /// Stops the worker before disposing the reader and writer, so the thread is no longer reading
  /// from them.
  /// </summary>
  protected virtual void Dispose(bool disposing)
  {
    if (!disposedValue)
    {
      if (disposing)
      {
        Disposing?.Invoke(this, EventArgs.Empty);
        Stop();
        reader.Dispose();
        writer.Dispose();

        Disposed?.Invoke(this, EventArgs.Empty);
      }
      disposedValue = true;
    }
  }

  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  public event EventHandler Disposing;
  public event EventHandler Disposed;

  #endregion IDisposable Support
}
