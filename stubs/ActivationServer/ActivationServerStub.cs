// Stand-in for the activation (licence) server, which is outside this project and can't be reached here.
// A SOAP 1.1 server on 127.0.0.1 for the ActivationService1Soap contract of 001 (src/ActServer): GetServerTime
// answers this machine's clock; DoActivation always refuses with Error_1100 and never returns a licence.
// Run: mono ActivationServer.exe [port]   (default port 8731; the site URI is http://127.0.0.1:<port>/<any path>)
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace ActivationServer
{
    /// <summary>
    /// ActivationService1Soap の代用サーバ（常に申請を拒否）
    /// </summary>
    public sealed class ActivationServerStub : IDisposable
    {
        public const int DefaultPort = 8731;

        // 005 SelriniaActivation.ErrorMessage.Error_1100 と同じ文
        public const string RefusalMessage = "このライセンスは取得・更新できません。";

        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Act = "http://activation.example/";

        readonly HttpListener _listener = new HttpListener();
        readonly Thread _thread;

        public int Port { get; private set; }

        public Uri Uri { get { return new Uri("http://127.0.0.1:" + Port + "/ActivationService1.asmx"); } }

        /// <summary>
        /// 127.0.0.1:port で待ち受けを開始します（port が 0 なら空きポート）。
        /// </summary>
        public static ActivationServerStub Start(int port)
        {
            return new ActivationServerStub(port);
        }

        ActivationServerStub(int port)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        public void Dispose()
        {
            _listener.Close();
            _thread.Join();
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; } // Close() で終了
                try { Answer(context); }
                catch (Exception) { context.Response.Abort(); }
            }
        }

        static void Answer(HttpListenerContext context)
        {
            XElement body = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body");
            XElement operation = body == null ? null : body.Elements().FirstOrDefault();
            string name = operation == null ? null : operation.Name.LocalName;
            XElement result;
            int status = 200;
            if (name == "GetServerTime")
            {
                result = new XElement(Act + "GetServerTimeResponse",
                    new XElement(Act + "GetServerTimeResult", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.RoundtripKind)));
            }
            else if (name == "DoActivation")
            {
                // ServerResponse: ErrorCode (Order 1), ErrorDescriptionMessage (Order 2); LicenseFile は返さない
                result = new XElement(Act + "DoActivationResponse",
                    new XElement(Act + "DoActivationResult",
                        new XElement(Act + "ErrorCode", "Error_1100"),
                        new XElement(Act + "ErrorDescriptionMessage", RefusalMessage)));
            }
            else
            {
                status = 500;
                result = new XElement(Soap + "Fault",
                    new XElement("faultcode", "soap:Client"),
                    new XElement("faultstring", "Unknown operation: " + name));
            }
            XElement envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", result));
            byte[] bytes = new UTF8Encoding(false).GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
            using (ActivationServerStub server = Start(port))
            {
                Console.WriteLine("Activation server stand-in: " + server.Uri);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
