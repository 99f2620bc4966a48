// Stand-in for the two servers that TalriLix talks to and that can't be had here, not the real services:
// the GARMENIX card gateway (GatewayStub, at /gateway) and the Click-to-Pay API (ClickToPayStub, at /ctp/...).
// Usage: mono PaymentServers.exe <port> <gateway username> <gateway password> <CTP apiKey> <CTP companyId>
// It listens on 127.0.0.1 only and keeps everything in memory.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace PaymentServers
{
    public class StubServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly GatewayStub gateway;
        private readonly ClickToPayStub ctp;

        public StubServer(int port, string username, string password, string apiKey, string companyId)
        {
            BaseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(BaseUrl);
            gateway = new GatewayStub(username, password);
            ctp = new ClickToPayStub(apiKey, companyId);
        }

        public string BaseUrl { get; private set; }

        public static void Main(string[] args)
        {
            StubServer server = new StubServer(int.Parse(args[0]), args[1], args[2], args[3], args[4]);
            server.Start();
            Console.WriteLine("GARMENIX gateway at " + server.BaseUrl + "gateway, Click-to-Pay API at " + server.BaseUrl + "ctp/");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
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
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream))
                {
                    body = reader.ReadToEnd();
                }
                string path = context.Request.Url.AbsolutePath;
                string answer = null;
                try
                {
                    lock (this)
                    {
                        if (path == "/gateway")
                        {
                            answer = gateway.Handle(HttpUtility.ParseQueryString(body));
                        }
                        else if (path.StartsWith("/ctp/"))
                        {
                            answer = ctp.Handle(path.Substring(5), body);
                        }
                    }
                    if (answer == null)
                    {
                        context.Response.StatusCode = 404;
                        answer = "no such path: " + path;
                    }
                }
                catch (Exception ex)
                {
                    context.Response.StatusCode = 500;
                    answer = ex.Message;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
