using System.IO;
using Zaldefen.Common.Net.SimpleIpc;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Threading;
using System;
using Zaldefen.Common.Collections;
using ObveDex;
using ObveDex.TordeniaDebug;

namespace Zaldefen.Common.IO
{
    public class SimpleSerialServer
    {
        public const int RETRY_COUNT = 10;
        public EventHandler<bool> OnStatusConnectionStatusChange;

        public SimpleSerialServer(Stream baseStream)
        {
            BaseStream = baseStream;

            reader = new LineMessageReader(baseStream);
            writer = new LineMessageWriter(baseStream);
        }

        public Stream BaseStream { get; set; }

        LineMessageReader reader;
        LineMessageWriter writer;

        Mutex io_mutex;

        public void Start()
        {
            io_mutex = new Mutex();
        }
        public void Stop()
        {
            BaseStream.Dispose();
        }

        public RequestBuilder PrepareRequest(string method)
        {
            return new RequestBuilder(this, method);
        }

        internal ISipcResponse SendRequest(string method, IEnumerable<KeyValuePair<string, string>> req, Stream body, TimeSpan ackTimeout, TimeSpan timeout, int maxRetries)
        {
            io_mutex.WaitOne();
            try
            {
                int retries = System.Math.Max(maxRetries, 0);
                for (int i = 0; i < retries + 1; ++i)
                {
                    ISipcResponse resp = null;

                    if (TrySendRequest(method, req, body, ackTimeout, timeout, retries, out resp))
                        return resp;
                }
            }
            catch (Exception)
            {
                OnStatusConnectionStatusChange?.Invoke(this, false);
                throw;
            }
            finally
            {
                io_mutex.ReleaseMutex();
            }
            OnStatusConnectionStatusChange?.Invoke(this, false);
            throw new Exception("Max amount of retries exceeded.");
        }

        public bool TrySendRequest(string method, IEnumerable<KeyValuePair<string, string>> req, Stream body, TimeSpan ackTimeout, TimeSpan timeout, int maxRetries, out ISipcResponse resp)
        {
            LogFileService.EasyLog(this, method);
            BaseStream.ReadTimeout = Timeout.InfiniteTimeSpan != timeout
                                            ? (int)System.Math.Round(timeout.TotalMilliseconds)
                                            : int.MaxValue;
            
            //if NO_TIMEOUT are passed, then we also allow max int milliseconds...
            if(BaseStream.ReadTimeout == 0)
                BaseStream.ReadTimeout = int.MaxValue;
            
            
            var id = Guid.NewGuid().ToString();

            ISipcResponse received;
            var parameters = new Dictionary<string, string>();

            if (req != null) parameters.AddAll(req);

            ClearReadStream();

            writer.WriteRequest(method, parameters, id, body);

            try
            {
                received = reader.GetNextResponse();
                if(received.Headers.ContainsKey("IS_ERROR_MESSAGE"))
                {
                    LogFileService.EasyLog(this, "WE RECIEVED AN ERROR from WFG Request: " + method);
                }
                resp = received;

                return true;
            }
            catch (TimeoutException)
            {
                resp = null;
                return false;
            }
        }

        private void ClearReadStream()
        {
            try
            {
                BaseStream.Flush();
            }
            catch (Exception)
            {
            }
        }



        public class RequestBuilder
        {
            public const int DEFAULT_TIMEOUT = 5;

            public string Method { get; }

            public Stream Body { get; private set; }

            public IEnumerable<KeyValuePair<string, string>> Parameters { get; private set; } = new KeyValuePair<string, string>[0];

            public TimeSpan AcknowledgeTimeout { get; set; }
            public TimeSpan Timeout { get; set; }

            public int MaxRetries { get; set; } = 3;

            public TimeSpan Delay { get; set; } = TimeSpan.Zero;

            protected readonly SimpleSerialServer client;

            internal RequestBuilder(SimpleSerialServer client, string method)
            {
                this.client = client;

                Method = method;
            }

            public virtual ISipcResponse Send()
            {
                if (Delay > TimeSpan.Zero)
                    Thread.Sleep(Delay);

                return client.SendRequest(Method, Parameters, Body, AcknowledgeTimeout, Timeout, MaxRetries);
            }

            public Task<ISipcResponse> SendAsync()
            {
                return Task.Run(new Func<ISipcResponse>(Send));
            }

            public RequestBuilder WithParameters(IEnumerable<KeyValuePair<string, string>> parameters)
            {
                Parameters = parameters;

                return this;
            }

            public RequestBuilder WithoutParameters()
            {
                return WithParameters(new KeyValuePair<string, string>[0]);
            }

            public RequestBuilder WithBody(Stream body)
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
    }
}
