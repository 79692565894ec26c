using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Ixvilix.Construction.Tests.Shared
{
    /// <summary>
    /// An HTTP relay on 127.0.0.1 at a free port in front of a server (e.g. the licence-server stand-in): it forwards
    /// each POST as it came and keeps its body, so a test sees what the code under test sent. Point the code at Uri.
    /// </summary>
    public sealed class HttpRelay : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<string> bodies = new List<string>();
        private readonly Uri target;
        private readonly Thread thread;

        public HttpRelay(Uri target)
        {
            int port = LocalServer.FreePort();
            this.target = target;
            Uri = new Uri("http://127.0.0.1:" + port + target.PathAndQuery);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public Uri Uri { get; private set; }

        /// <summary>The bodies of the requests so far, in order.</summary>
        public string[] Bodies
        {
            get { lock (bodies) return bodies.ToArray(); }
        }

        public void Dispose()
        {
            listener.Close();
            thread.Join();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                lock (bodies) bodies.Add(Encoding.UTF8.GetString(body.ToArray()));
                using (WebClient client = new WebClient { Proxy = null })
                {
                    client.Headers[HttpRequestHeader.ContentType] = context.Request.ContentType;
                    client.Headers["SOAPAction"] = context.Request.Headers["SOAPAction"];
                    byte[] answer = client.UploadData(target, body.ToArray());
                    context.Response.ContentType = client.ResponseHeaders[HttpResponseHeader.ContentType];
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                }
                context.Response.Close();
            }
        }
    }
}
