// Base of the stand-in servers: a small HTTP server on 127.0.0.1 that hands each request to Handle.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace StubServers
{
    public abstract class StubServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        /// <summary>Starts listening on http://127.0.0.1:port/; port 0 picks a free port.</summary>
        protected StubServer(int port)
        {
            Port = port == 0 ? FreePort() : port;
            listener.Prefixes.Add(BaseAddress);
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public int Port { get; }

        public string BaseAddress => $"http://127.0.0.1:{Port}/";

        /// <summary>Answers one request: the status code and the body to send.</summary>
        protected abstract void Handle(HttpListenerRequest request, HttpListenerResponse response);

        protected static string ReadBody(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        protected static void Reply(HttpListenerResponse response, int status, string body, string contentType = "application/json")
        {
            var bytes = Encoding.UTF8.GetBytes(body ?? string.Empty);
            response.StatusCode = status;
            response.ContentType = contentType + "; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.OutputStream.Close();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context.Request, context.Response);
                }
                catch (Exception ex)
                {
                    try { Reply(context.Response, 500, ex.Message, "text/plain"); } catch (Exception) { }
                }
            }
        }

        private static int FreePort()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
