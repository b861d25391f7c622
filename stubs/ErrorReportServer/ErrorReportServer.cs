// Stand-in for the vendor's error-report endpoint (FenrorixServices.SendErrorReport posts JSON to
// <ErrorReportingService setting>/ErrorReport.api). It listens on 127.0.0.1:<port>, prints each
// request that comes (method, path, content type, body) and answers 200.
// Compiled into Stubs.dll; to run it alone:
//   mcs stubs/ErrorReportServer/ErrorReportServer.cs -out:/tmp/ErrorReportServer.exe && mono /tmp/ErrorReportServer.exe <port>
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace Stubs
{
    public static class ErrorReportServer
    {
        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]), Console.Out);
            Console.WriteLine("listening on 127.0.0.1:" + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(int port, TextWriter output)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                        lock (output)
                        {
                            output.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + context.Request.ContentType);
                            output.WriteLine(body);
                            output.Flush();
                        }
                        context.Response.StatusCode = 200;
                        context.Response.Close();
                    }
                }
                catch (Exception) when (!listener.IsListening)
                {
                }
            }) { IsBackground = true }.Start();
            return listener;
        }
    }
}
