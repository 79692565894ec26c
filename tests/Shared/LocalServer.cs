using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Ixvilix.Construction.Tests.Shared
{
    /// <summary>
    /// An HTTP server on 127.0.0.1 at a free port that answers GET with the bytes stored under the path (without its
    /// leading "/") in Files, and 404 otherwise. Files may be filled after the start, before the first request.
    /// </summary>
    public sealed class LocalServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public LocalServer()
        {
            Files = new Dictionary<string, byte[]>();
            Root = "http://127.0.0.1:" + FreePort() + "/";
            listener.Prefixes.Add(Root);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>"http://127.0.0.1:port/"</summary>
        public string Root { get; private set; }

        public Dictionary<string, byte[]> Files { get; private set; }

        /// <summary>A port on 127.0.0.1 where nothing listens (free when asked).</summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                byte[] body;
                if (Files.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out body))
                    context.Response.OutputStream.Write(body, 0, body.Length);
                else
                    context.Response.StatusCode = 404;
                context.Response.Close();
            }
        }
    }
}
