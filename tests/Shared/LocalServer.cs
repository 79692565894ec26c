using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace Ixvilix.Construction.Tests.Shared
{
    /// <summary>
    /// An HTTP server on 127.0.0.1 at a free port that answers GET with the bytes stored under the path (without its
    /// leading "/") in Files, and 404 otherwise. Files may be filled after the start, before the first request.
    /// Over HTTPS it serves the test certificate LocalServer.cer (key LocalServer.pvk; Mono's HttpListener reads them
    /// as ApplicationData/.mono/httplistener/port.cer and .pvk), which this process's clients trust while it lives.
    /// </summary>
    public sealed class LocalServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        private readonly string certificateFile;

        public LocalServer() : this(false) { }

        public LocalServer(bool https)
        {
            Files = new Dictionary<string, byte[]>();
            int port = FreePort();
            Root = (https ? "https" : "http") + "://127.0.0.1:" + port + "/";
            if (https)
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener");
                Directory.CreateDirectory(folder);
                certificateFile = Path.Combine(folder, port + ".cer");
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Shared", "LocalServer.cer"), certificateFile, true);
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Shared", "LocalServer.pvk"), Path.ChangeExtension(certificateFile, ".pvk"), true);
                string thumbprint = new X509Certificate2(certificateFile).Thumbprint;
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
                    errors == SslPolicyErrors.None || certificate.GetCertHashString() == thumbprint;
            }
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
            if (certificateFile != null)
            {
                ServicePointManager.ServerCertificateValidationCallback = null;
                File.Delete(certificateFile);
                File.Delete(Path.ChangeExtension(certificateFile, ".pvk"));
            }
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
