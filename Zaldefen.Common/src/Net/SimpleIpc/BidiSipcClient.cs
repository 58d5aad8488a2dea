/*
 * Runs a request and response channel over one stream or a pair of streams, where both sides may
 * send requests. Outgoing requests are written through a LineMessageWriter with a fresh tag, and
 * the calling thread blocks until the listener reports an acknowledgement and then a response
 * carrying that tag. Those listener events drop messages into a MessageQueue keyed by tag, which
 * wakes the waiting sender; incoming requests stay with the listener and its router. Builder fixes
 * timeouts, retries and concurrency, RequestBuilder carries per-call overrides, and SendRequest
 * retries attempts that fail with a SipcRequestException. Open starts the listener, and once Close
 * runs, whether called directly, from a read error or from a failed send, the client stays closed.
 */
using System.Diagnostics;

using Zaldefen.Common.Util;
using Zaldefen.Common.Collections;

namespace Zaldefen.Common.Net.SimpleIpc;

/// <summary>
/// Somewhat bidirectional IPC client.  It will do some buffering and aceepts multiple requests and honors
/// acknowledgements to immdediate requests.  But, all requests are then passed along and all responses are routed
/// asyncronously to the correct flow.
/// </summary>
public class BidiSipcClient : IDisposable
{
    /// <summary>
    /// Collects settings before construction; the client copies these values in its constructor, so
    /// changing the builder afterwards does not affect a client already made.
    /// </summary>
    public class Builder : Builder<BidiSipcClient>
    {
        /// <summary>
        /// Stream the listener reads incoming messages from; the one-stream constructor makes it
        /// the same object as oStream.
        /// </summary>
        internal readonly Stream iStream;
        internal readonly Stream oStream;

        /// <summary>
        /// How long SendRequest waits for the acknowledgement of each attempt before treating that
        /// attempt as timed out.
        /// </summary>
        public TimeSpan AcknowledgeTimeout { get; set; } = TimeSpan.FromSeconds(1);

        /// <summary>
        /// True selects AsyncSipcListener in the client constructor, false the plain SipcListener.
        /// </summary>
        public bool AllowMultipleIncommingRequests { get; set; } = true;

        /// <summary>
        /// When false, PrepareRequest hands out ExclusiveRequestBuilder, whose Send holds a lock on
        /// the client so only one such send runs at a time.
        /// </summary>
        public bool AllowMultipleOutgoingRequests { get; set; } = true;

        /// <summary>
        /// Wait for the response once the request is acknowledged; infinite by default, so an
        /// acknowledged call can block until a response arrives or Close wakes it.
        /// </summary>
        public TimeSpan DefaultRequestTimeout { get; set; } = Timeout.InfiniteTimeSpan;

        /// <summary>
        /// Extra attempts after the first failed one; the default 0 means a single attempt.
        /// </summary>
        public int MaxRetries { get; set; }

        public TimeSpan RetryWaitTimer { get; set; } = TimeSpan.FromSeconds(1);

        public ISipcRouter RequestRouter { get; set; } = ISipcRouter.NullRouter;

        public Builder(Stream stream) : this(stream, stream) { }

        public Builder(Stream iStream, Stream oStream)
        {
            this.iStream = iStream;
            this.oStream = oStream;
        }

        public BidiSipcClient.Builder WithAcknowledgeTimeout(int milliseconds)
        {
            return WithAcknowledgeTimeout(TimeSpan.FromMilliseconds(milliseconds));
        }

        public BidiSipcClient.Builder WithAcknowledgeTimeout(TimeSpan timeout)
        {
            AcknowledgeTimeout = timeout;
            return this;
        }

        public BidiSipcClient.Builder WithoutAcknowledgeTimeout()
        {
            return WithAcknowledgeTimeout(Timeout.InfiniteTimeSpan);
        }

        public BidiSipcClient.Builder WithAllowMultipleIncommingRequests(bool allowMultiple = true)
        {
            AllowMultipleIncommingRequests = allowMultiple;
            return this;
        }

        public BidiSipcClient.Builder WithoutAllowMultipleIncommingRequests()
        {
            return WithAllowMultipleIncommingRequests(false);
        }

        public BidiSipcClient.Builder WithAllowMultipleOutgoingRequests(bool allowMultiple = true)
        {
            AllowMultipleOutgoingRequests = allowMultiple;
            return this;
        }

        public BidiSipcClient.Builder WithoutAllowMultipleOutgoingRequests()
        {
            return WithAllowMultipleOutgoingRequests(false);
        }

        public BidiSipcClient.Builder WithDefaultRequestTimeout(int milliseconds)
        {
            return WithDefaultRequestTimeout(TimeSpan.FromMilliseconds(milliseconds));
        }

        public BidiSipcClient.Builder WithDefaultRequestTimeout(TimeSpan timeout)
        {
            DefaultRequestTimeout = timeout;
            return this;
        }

        public BidiSipcClient.Builder WithoutRequestTimeout()
        {
            return WithDefaultRequestTimeout(Timeout.InfiniteTimeSpan);
        }

        public BidiSipcClient.Builder WithRetryWaitTimer(int milliseconds)
        {
            return WithRetryWaitTimer(TimeSpan.FromMilliseconds(milliseconds));
        }

        public BidiSipcClient.Builder WithRetryWaitTimer(TimeSpan timeout)
        {
            RetryWaitTimer = timeout;
            return this;
        }

        public BidiSipcClient.Builder WithoutRetryWaitTimer()
        {
            return WithRetryWaitTimer(TimeSpan.Zero);
        }

        public BidiSipcClient.Builder WithMaxRetries(int retries)
        {
            MaxRetries = retries;
            return this;
        }

        public BidiSipcClient.Builder WithoutMaxRetries()
        {
            return WithMaxRetries(0);
        }

        public BidiSipcClient.Builder WithRequestRouter(ISipcRouter router)
        {
            // A null router is replaced by NullRouter, so the listener is never handed null.
            RequestRouter = router ?? ISipcRouter.NullRouter;
            return this;
        }

        public BidiSipcClient.Builder WithoutRequestRouter()
        {
            return WithRequestRouter(ISipcRouter.NullRouter);
        }

        protected override BidiSipcClient MakeInstance()
        {
            return new BidiSipcClient(this);
        }
    }

    /// <summary>
    /// Per-call settings that PrepareRequest seeds with the client defaults; Send passes them
    /// unchanged to SendRequest.
    /// </summary>
    public class RequestBuilder
    {
        protected readonly BidiSipcClient client;

        public string Method { get; }

        public IEnumerable<KeyValuePair<string, string>>? Parameters { get; private set; } = [];

        public Stream? Body { get; private set; }

        public TimeSpan AcknowledgeTimeout { get; set; }

        public TimeSpan Timeout { get; set; }

        public int MaxRetries { get; set; }

        public TimeSpan Delay { get; set; } = TimeSpan.Zero;

        internal RequestBuilder(BidiSipcClient client, string method)
        {
            this.client = client;

            Method = method;
        }

        /// <summary>
        /// Sleeps Delay on the calling thread, then blocks in SendRequest until a response arrives
        /// or an exception ends the call.
        /// </summary>
        public virtual ISipcResponse Send()
        {
            if (Delay > TimeSpan.Zero)
            {
                Thread.Sleep(Delay);
            }

            return client.SendRequest(Method, Parameters, Body, AcknowledgeTimeout, Timeout, MaxRetries);
        }

        /// <summary>
        /// Runs the blocking Send on a thread-pool thread, so the delay and every wait happen
        /// there, not on the caller.
        /// </summary>
        public Task<ISipcResponse> SendAsync()
        {
            return Task.Run(() => Send());
        }

        public RequestBuilder WithParameters(IEnumerable<KeyValuePair<string, string>> parameters)
        {
            Parameters = parameters;
            return this;
        }

        public RequestBuilder WithoutParameters()
        {
            return WithParameters([]);
        }

        public RequestBuilder WithBody(Stream? body)
        {
            Body = body;
            return this;
        }

        public RequestBuilder WithoutBody()
        {
            return WithBody(null);
        }

        public RequestBuilder WithAcknowledgeTimeout(int miliseconds)
        {
            return WithAcknowledgeTimeout(TimeSpan.FromMilliseconds(miliseconds));
        }

        public RequestBuilder WithAcknowledgeTimeout(TimeSpan timeout)
        {
            AcknowledgeTimeout = timeout;
            return this;
        }

        public RequestBuilder WithTimeout(int miliseconds)
        {
            return WithTimeout(TimeSpan.FromMilliseconds(miliseconds));
        }

        public RequestBuilder WithTimeout(TimeSpan timeout)
        {
            Timeout = timeout;
            return this;
        }

        public RequestBuilder WithoutTimeout()
        {
            return WithTimeout(System.Threading.Timeout.InfiniteTimeSpan);
        }

        public RequestBuilder WithMaxRetries(int maxRetries)
        {
            MaxRetries = maxRetries;
            return this;
        }

        /// <summary>
        /// With -1 the first failure raises the attempt counter to 1, which already exceeds the
        /// limit, so there is no retry, as with 0.
        /// </summary>
        public RequestBuilder WithoutMaxRetries()
        {
            return WithMaxRetries(-1);
        }

        public RequestBuilder WithDelay(int miliseconds)
        {
            return WithDelay(TimeSpan.FromMilliseconds(miliseconds));
        }

        public RequestBuilder WithDelay(TimeSpan delay)
        {
            Delay = delay;
            return this;
        }

        public RequestBuilder WithoutDelay()
        {
            return WithDelay(TimeSpan.Zero);
        }
    }

    /// <summary>
    /// Locks on the client object, so the Delay sleep and the full wait for one request's
    /// acknowledgement and response finish before another exclusive send starts; Open and Close use
    /// a different lock.
    /// </summary>
    private class ExclusiveRequestBuilder : RequestBuilder
    {
        internal ExclusiveRequestBuilder(BidiSipcClient client, string method) : base(client, method)
        {
        }

        public override ISipcResponse Send()
        {
            lock (client)
            {
                return base.Send();
            }
        }
    }

    /// <summary>
    /// Hand-off point between listener event threads and threads blocked in SendRequest, keyed by
    /// request tag and guarded by the lock on waitHandles. A tag is registered before its request
    /// is written and unregistered by GetMessage, so messages for tags that are not registered are
    /// only traced and discarded.
    /// </summary>
    private class MessageQueue
    {
        private readonly Dictionary<string, EventWaitHandle> waitHandles = [];
        private readonly Dictionary<string, ISipcResponse> acknowledgeQueue = [];
        private readonly Dictionary<string, ISipcResponse> responseQueue = [];

        public WaitHandle RegisterHandle(string name)
        {
            lock (waitHandles)
            {
                if (waitHandles.ContainsKey(name))
                {
                    throw new ArgumentException($"Handle {name} is already registered!");
                }

                // An AutoResetEvent keeps a Set that arrives before WaitOne, so an acknowledgement
                // received right after the write still releases the waiter.
                var handle = new AutoResetEvent(false);

                waitHandles.Add(name, handle);

                return handle;
            }
        }

        public bool AddAcknowledgement(string name, ISipcResponse msg)
        {
            lock (waitHandles)
            {
                if (waitHandles.TryGetValue(name, out EventWaitHandle? handle))
                {
                    // Dictionary.Add throws if an unclaimed acknowledgement for this tag is
                    // already stored; the response queue below behaves the same way.
                    acknowledgeQueue.Add(name, msg);

                    handle.Set();

                    return true;
                }
                else
                {
                    Trace.WriteLine($"No waiting call found for ACK tag:  {name}");

                    return false;
                }
            }
        }

        public bool AddMessage(string name, ISipcResponse msg)
        {
            lock (waitHandles)
            {
                if (waitHandles.TryGetValue(name, out EventWaitHandle? handle))
                {
                    responseQueue.Add(name, msg);

                    handle.Set();

                    return true;
                }
                else
                {
                    Trace.WriteLine($"No waiting call found for RSP tag:  {name}");

                    return false;
                }
            }
        }

        /// <summary>
        /// Removes and returns the acknowledgement, or null when none arrived, for example when the
        /// wait timed out or was woken by a response or by NotifyClosed.
        /// </summary>
        public ISipcResponse? GetAcknowledgement(string name)
        {
            lock (waitHandles)
            {
                acknowledgeQueue.Remove(name, out var msg);

                return msg;
            }
            
        }

        public bool HasMessage(string name)
        {
            lock (waitHandles)
            {
                return responseQueue.ContainsKey(name);
            }
        }

        /// <summary>
        /// Also drops the tag's handle, so later messages with this tag count as unmatched; returns
        /// null if no response was queued.
        /// </summary>
        public ISipcResponse? GetMessage(string name)
        {
            lock (waitHandles)
            {
                waitHandles.Remove(name);

                responseQueue.Remove(name, out var msg);

                return msg;
            }
        }

        /// <summary>
        /// Wakes every blocked sender without queuing anything. A sender still awaiting its
        /// acknowledgement then throws a timeout exception, and one awaiting its response throws
        /// ClientClosedException.
        /// </summary>
        public void NotifyClosed()
        {
            lock (waitHandles)
            {
                foreach (var handle in waitHandles.Values)
                {
                    handle.Set();
                }
            }
        }
    }

    private static readonly byte[] NULL_BYTE = new byte[1];

    /// <summary>
    /// Copied into every SendRequest call, with per-request parameters added afterwards;
    /// SendWithoutResponse does not use them.
    /// </summary>
    public Dictionary<string, string> GlobalHeaders { get; } = [];

    private readonly SipcListener listener;
    private readonly LineMessageWriter writer;
    private readonly MessageQueue responseQueue = new();

    /// <summary>
    /// Starts true and only Close sets it, to false; IsOpen also requires the listener to be
    /// running.
    /// </summary>
    private bool isOpen = true;
    private bool disposedValue;

    public bool IsRunning => listener.IsRunning;
    public bool IsOpen => isOpen && listener.IsRunning;
    public TimeSpan AcknowledgeTimeout { get; }
    public bool AllowMultipleIncommingRequests { get; }
    public bool AllowMultipleOutgoingRequests { get; }
    public TimeSpan DefaultRequestTimeout { get; }
    public int MaxRetries { get; }
    public TimeSpan RetryWaitTimer { get; }

    public event EventHandler<bool>? RunningStatusChanged;

    public event EventHandler<bool>? StreamStatusChanged;

    public event EventHandler? Disposing;

    public event EventHandler? Disposed;

    /// <summary>
    /// Copies the builder settings, gives the listener the same writer used for outgoing requests,
    /// and subscribes to listener events; nothing is read until Open starts the listener.
    /// </summary>
    internal BidiSipcClient(Builder bldr)
    {
        AcknowledgeTimeout = bldr.AcknowledgeTimeout;
        AllowMultipleIncommingRequests = bldr.AllowMultipleIncommingRequests;
        AllowMultipleOutgoingRequests = bldr.AllowMultipleOutgoingRequests;
        DefaultRequestTimeout = bldr.DefaultRequestTimeout;
        MaxRetries = bldr.MaxRetries;
        RetryWaitTimer = bldr.RetryWaitTimer;

        writer = new LineMessageWriter(bldr.oStream);

        if (AllowMultipleIncommingRequests)
        {
            listener = new AsyncSipcListener(bldr.RequestRouter, bldr.iStream, writer);
        }
        else
        { 
            listener = new SipcListener(bldr.RequestRouter, bldr.iStream, writer);
        }

        listener.AsyncResponseRecieved += Listener_AsyncResponseRecieved;
        listener.AsyncAcknowledgeRecieved += Listener_AsyncAcknowledgeRecieved;
        listener.RunningStatusChanged += (_, x) => RunningStatusChanged?.Invoke(this, x);
        listener.AsyncReadError += Listener_AsyncReadError;
    }

    public void Open()
    {
        Open(TimeSpan.FromSeconds(2));
    }

    public void Open(int gracePeriodMs)
    {
        Open(TimeSpan.FromMilliseconds(gracePeriodMs));
    }

    /// <summary>
    /// Does nothing after Close, because isOpen never becomes true again; the caller is blocked for
    /// the whole grace period, and the listener lock keeps Open and Close from interleaving.
    /// </summary>
    public void Open(TimeSpan gracePeriod)
    {
        lock (listener)
        {
            if (isOpen)
            {
                listener.Start();

                // Give the listener a bit of grace time to make sure we aren't going to 
                // immediately close again.  
                Thread.Sleep(gracePeriod);

                // Notify status, again, just to make send it's sent.
                StreamStatusChanged?.Invoke(this, IsOpen);
            }
        }
    }

    /// <summary>
    /// Acts only while still open. It clears isOpen before stopping the listener, then wakes all
    /// blocked senders, swallowing any exception from that last step.
    /// </summary>
    public void Close()
    {
        lock (listener)
        {
            if (IsOpen)
            {
                isOpen = false;

                listener.Stop();

                StreamStatusChanged?.Invoke(this, IsOpen);

                try
                {
                    responseQueue.NotifyClosed();
                }
                catch { }
            }
        }
    }

    /// <summary>
    /// Uses the exclusive builder when multiple outgoing requests are disallowed, seeded with the
    /// client's acknowledgement timeout, default request timeout and retry count.
    /// </summary>
    public RequestBuilder PrepareRequest(string method)
    {
        return (AllowMultipleOutgoingRequests ? new RequestBuilder(this, method) : new ExclusiveRequestBuilder(this, method))
            .WithAcknowledgeTimeout(AcknowledgeTimeout)
            .WithTimeout(DefaultRequestTimeout)
            .WithMaxRetries(MaxRetries);
    }

    /// <summary>
    /// Each attempt registers a new tag, writes the request, waits ackTimeout for the
    /// acknowledgement, then waits timeout for the response. A PreconditionException passes through
    /// and leaves the client open; any other failure that escapes, including the last failed retry,
    /// closes the client before rethrowing.
    /// </summary>
    internal ISipcResponse SendRequest(string method, IEnumerable<KeyValuePair<string, string>>? req, Stream? body, TimeSpan ackTimeout, TimeSpan timeout, int maxRetries)
    {
        if (!IsOpen)
        {
            throw new ClientClosedException();
        }

        try
        {
            // Parameters go on top of a copy of GlobalHeaders, so the shared dictionary is not
            // changed.
            var headers = new Dictionary<string, string>(GlobalHeaders);

            if (req != null)
            {
                headers.AddAll(req);
            }

            var attempts = 0;
            // Lets each retry rewind a seekable body and resend it from the same point; an
            // unseekable body resumes wherever the previous write left it.
            var pos = (body?.CanSeek ?? false) ? body.Position : 0;
            ISipcResponse? response;

            // It's a bit gross to loop like this, but we support defining the number of allowable 
            // attempts, then, retry if the request throws an error.

            while (true)
            {
                try
                {
                    // A new tag per attempt keeps a late acknowledgement or response from an
                    // abandoned attempt from being matched to the retry.
                    var tag = Guid.NewGuid().ToString();
                    // The handle is registered before writing, so an acknowledgement that comes
                    // back at once finds it.
                    using (var wait = responseQueue.RegisterHandle(tag))
                    {
                        try
                        {
                            var t0 = DateTime.UtcNow;

                            writer.WriteRequest(method, headers, tag, body);

                            var t1 = DateTime.UtcNow;

                            // The return value is ignored, since this event is also set by
                            // responses and by NotifyClosed; success is judged by whether an
                            // acknowledgement was queued.
                            wait.WaitOne(ackTimeout);

                            var rspAck = responseQueue.GetAcknowledgement(tag);

                            if (rspAck == null)
                            {
                                // The ackTimeout value that was passed in is reported here.
                                throw new SipcRequestTimeoutException(method, tag, ackTimeout, false, attempts + 1, maxRetries + 1);
                            }

                            // A non-zero code means the other side refused the request, so no
                            // response is awaited.
                            if (rspAck.Code != 0)
                            {
                                Trace.WriteLine($"SIPC Request '{method}::{tag}' recieved ACK error code:  {rspAck.Code}");
                                throw new PreconditionException(rspAck.Code);
                            }

                            var t2 = DateTime.UtcNow;

                            // The acknowledgement and the response may both have arrived
                            // before the first wait, their two Sets collapsing into one; the
                            // response is then already queued.
                            if (!responseQueue.HasMessage(tag) && !wait.WaitOne(timeout))
                            {
                                throw new SipcRequestTimeoutException(method, tag, timeout, true, attempts + 1, maxRetries + 1);
                            }

                            var t3 = DateTime.UtcNow;
                        }
                        finally
                        {
                            // Runs on every path inside the using block, so the tag is
                            // unregistered before its handle is disposed and a late message cannot
                            // set a disposed handle.
                            response = responseQueue.GetMessage(tag);
                        }
                    }

                    // A null response with the client closed means NotifyClosed woke the wait.
                    if (response == null && !IsOpen)
                        throw new ClientClosedException();

                    return response!;
                }
                catch (SipcRequestException ex)
                {
                    Trace.TraceWarning($"{ex.GetType()}:  {ex.Message}");

                    // Example: with maxRetries 2 there are up to 3 attempts; the third failure
                    // makes attempts 3, which is greater than 2, so the exception is rethrown.
                    if (++attempts > maxRetries)
                        throw;

                    if (body?.CanSeek ?? false)
                        body.Position = pos;

                    Thread.Sleep(RetryWaitTimer);
                }
            }
        }
        catch (PreconditionException)
        {
            // A refused request does not close the client; other failures fall through to the
            // catch below.
            throw;
        }
        catch
        {
            // Closing here also wakes every other sender blocked on this client.
            Close();
            throw;
        }
    }

    public void SendWithoutResponse(string method)
    {
        SendWithoutResponse(method, [], null);
    }

    public void SendWithoutResponse(string method, IEnumerable<KeyValuePair<string, string>>? req)
    {
        SendWithoutResponse(method, req, null);
    }

    public void SendWithoutResponse(string method, Stream? body)
    {
        SendWithoutResponse(method, [], body);
    }

    /// <summary>
    /// Writes the request with no tag and returns without waiting for an acknowledgement;
    /// GlobalHeaders are not added, and a closed client raises IOException instead of
    /// ClientClosedException.
    /// </summary>
    public void SendWithoutResponse(string method, IEnumerable<KeyValuePair<string, string>>? req, Stream? body)
    {
        if (!IsOpen)
        {
            throw new IOException("Client is closed.");
        }

        writer.WriteRequest(method, req, null, body);
    }

    /// <summary>
    /// Hands the response to the sender waiting on its Tag header; the queue traces and drops tags
    /// that nobody is waiting on.
    /// </summary>
    private void Listener_AsyncResponseRecieved(object? sender, ISipcResponse rsp)
    {
        var rspTag = rsp.Headers.Get(Constants.HDR_TAG);

        responseQueue.AddMessage(rspTag, rsp);
    }

    private void Listener_AsyncAcknowledgeRecieved(object? sender, ISipcResponse rsp)
    {
        var rspTag = rsp.Headers.Get(Constants.HDR_TAG);

        responseQueue.AddAcknowledgement(rspTag, rsp);
    }

    /// <summary>
    /// Any read error closes the client, which releases every sender still waiting.
    /// </summary>
    private void Listener_AsyncReadError(object? sender, Exception e)
    {
        Close();
    }

    /// <summary>
    /// Raises Disposing, closes the client, disposes the writer and listener, then raises Disposed;
    /// disposedValue makes later calls do nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                if (!disposedValue)
                {
                    Disposing?.Invoke(this, EventArgs.Empty);
                }

                Close();

                writer.Dispose();

                listener.Dispose();

                if (!disposedValue)
                {
                    Disposed?.Invoke(this, EventArgs.Empty);
                }
            }

            disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
