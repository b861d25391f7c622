using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using App.Xml;
using Fenrorix;
using Fenrorix.Gmail;
using Fenrorix.Misc.Parsers;
using Fenrorix.SocialSecurity;
using Fenrorix.Web;
using Xunit;

// The web connection, the government-site session, the mailbox passcode reader and the
// App.Xml transforms.
public class EreTests
{
    // ---- helpers: a loopback page server and a scripted IMAP server ----

    static EreTests()
    {
        if (Common.Logger == null)
            Common.Logger = new Fenrorix.IO.Logger(new Fenrorix.IO.File(Path.GetTempFileName()));
    }

    static string Site([CallerFilePath] string here = "")
    {
        return Path.Combine(Path.GetDirectoryName(here), "EreSite");
    }

    static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    // Serves the files of a folder on 127.0.0.1. /echo sets a session cookie and answers with the
    // request's cookie, body and X-Test header; /status/N answers with status N.
    sealed class PageServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string root;
        public readonly string Url = "http://127.0.0.1:" + FreePort() + "/";
        public int Hits;

        public PageServer(string root)
        {
            this.root = root;
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); } catch { return; }
                Interlocked.Increment(ref Hits);
                string path = c.Request.Url.AbsolutePath.TrimStart('/');
                byte[] body = new byte[0];
                if (path == "echo")
                {
                    c.Response.AppendHeader("Set-Cookie", "session=42; Path=/");
                    string posted = new StreamReader(c.Request.InputStream).ReadToEnd();
                    body = Encoding.UTF8.GetBytes("cookie=" + c.Request.Headers["Cookie"] + " body=" + posted + " x=" + c.Request.Headers["X-Test"]);
                }
                else if (path.StartsWith("status/"))
                    c.Response.StatusCode = int.Parse(path.Substring(7));
                else if (File.Exists(Path.Combine(root, path)))
                    body = File.ReadAllBytes(Path.Combine(root, path));
                else
                    c.Response.StatusCode = 404;
                c.Response.ContentLength64 = body.Length;
                c.Response.OutputStream.Write(body, 0, body.Length);
                c.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }

    // Answers one IMAP client: sign-in (accepted when asked to and the XOAUTH2 string is well
    // formed; refused as Gmail does, with a continuation first and NO after the client's answer), SELECT, SEARCH with two messages and
    // FETCH of the newest with the given date and text. It records the commands it gets.
    sealed class ImapServer : IDisposable
    {
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly List<string> Commands = new List<string>();

        public ImapServer(bool acceptSignIn, string date, string text)
        {
            listener.Start();
            new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    StreamReader reader = new StreamReader(client.GetStream(), Latin1);
                    StreamWriter writer = new StreamWriter(client.GetStream(), Latin1) { NewLine = "\r\n", AutoFlush = true };
                    writer.WriteLine("* OK ready");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        Commands.Add(line);
                        string[] words = line.Split(' ');
                        if (words[1] == "AUTHENTICATE")
                        {
                            string auth = Latin1.GetString(Convert.FromBase64String(words[3]));
                            if (acceptSignIn && Regex.IsMatch(auth, "^user=[^\u0001]*\u0001auth=Bearer [^\u0001]*\u0001\u0001$"))
                                writer.WriteLine(words[0] + " OK signed in");
                            else
                            {
                                writer.WriteLine("+ " + Convert.ToBase64String(Encoding.ASCII.GetBytes("{\"status\":\"400\"}")));
                                Commands.Add(reader.ReadLine());
                                writer.WriteLine(words[0] + " NO [AUTHENTICATIONFAILED] Invalid credentials");
                            }
                        }
                        else if (words[1] == "SELECT")
                            writer.WriteLine("* 2 EXISTS\r\n" + words[0] + " OK [READ-WRITE] selected");
                        else if (words[1] == "SEARCH")
                            writer.WriteLine("* SEARCH 1 2\r\n" + words[0] + " OK done");
                        else if (words[1] == "FETCH")
                            writer.WriteLine("* 2 FETCH (INTERNALDATE \"" + date + "\" BODY[TEXT] {" + text.Length + "}\r\n" + text + ")\r\n" + words[0] + " OK done");
                        else
                            writer.WriteLine("* BYE\r\n" + words[0] + " OK bye");
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public void Dispose()
        {
            listener.Stop();
        }
    }

    static string ImapDate(DateTime time)
    {
        return time.ToUniversalTime().ToString("dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture) + " +0000";
    }

    // ---- 1. FenrorixWebConnection ----

    [Fact]
    public void WebConnection_GetAndPostKeepCookies_XhtmlComesBackAsDocumentAndTextAsText()
    {
        using (PageServer server = new PageServer(Site()))
        {
            CookieContainer cookies = new CookieContainer();
            Assert.Equal("cookie= body= x=", new FenrorixWebConnection(new Uri(server.Url + "echo"), cookies).GetTextResponse());
            FenrorixWebConnection post = new FenrorixWebConnection(new Uri(server.Url + "echo"), cookies);
            post.PostData = "a=1";
            post.ContentType = "application/x-www-form-urlencoded";
            post.Headers.Add("X-Test: yes");
            Assert.Equal("cookie=session=42 body=a=1 x=yes", post.GetTextResponse());
            Assert.Equal("cookie=session=42 body= x=", new FenrorixWebConnection(new Uri(server.Url + "echo"), cookies).GetTextResponse());

            XmlDocument page = new FenrorixWebConnection(new Uri(server.Url + "page.xhtml"), cookies).GetXhtmlResponse();
            Assert.Equal("/echo", ((XmlElement)page.SelectSingleNode("//*[local-name()='form']")).GetAttribute("action"));
        }
    }

    [Fact]
    public void WebConnection_DownloadToFile_RaisesProgressThenCompletion()
    {
        string root = Path.Combine(Path.GetTempPath(), "eretests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(root);
        byte[] data = new byte[7 * 1024 * 1024];
        new Random(6).NextBytes(data);
        File.WriteAllBytes(Path.Combine(root, "big.bin"), data);
        using (PageServer server = new PageServer(root))
        {
            FenrorixWebConnection connection = new FenrorixWebConnection(new Uri(server.Url + "big.bin"), new CookieContainer());
            List<string> events = new List<string>();
            connection.Updated += delegate { events.Add("updated " + connection.BytesDownloaded / (1024 * 1024)); };
            connection.Completed += delegate { events.Add("completed"); };
            connection.Error += delegate(object s, Fenrorix.Util.ErrorEventArgs e) { events.Add(e.Exception.Message); };
            connection.DoDownload(new Fenrorix.IO.File(Path.Combine(root, "out.bin")));
            Assert.Equal(new[] { "updated 6", "completed" }, events);
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(root, "out.bin")));
        }
    }

    [Fact]
    public void WebConnection_404_RefusedConnection_AndAnErrorAddressReachTheErrorEvent()
    {
        using (PageServer server = new PageServer(Site()))
        {
            List<Exception> errors = new List<Exception>();
            // The error address three times: each response is closed, so none waits for a connection.
            foreach (string url in new[] { server.Url + "missing.bin", "http://127.0.0.1:" + FreePort() + "/x", server.Url + "error.txt", server.Url + "error.txt", server.Url + "error.txt" })
            {
                FenrorixWebConnection connection = new FenrorixWebConnection(new Uri(url), new CookieContainer());
                connection.MaxRetryAttempts = 1;
                connection.Error += delegate(object s, Fenrorix.Util.ErrorEventArgs e) { errors.Add(e.Exception); };
                connection.Completed += delegate { errors.Add(null); };
                connection.DoDownload(new Fenrorix.IO.File(Path.GetTempFileName()));
            }
            Assert.Equal(5, errors.Count);
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)((WebException)errors[0]).Response).StatusCode);
            Assert.Equal(WebExceptionStatus.ConnectFailure, ((WebException)errors[1]).Status);
            for (int i = 2; i < 5; i++)
                Assert.Equal(WebExceptionStatus.UnknownError, Assert.IsType<WebException>(errors[i]).Status);
        }
    }

    [Fact]
    public void WebConnection_CancelBetweenRetriesEndsTheDownload()
    {
        using (PageServer server = new PageServer(Site()))
        {
            FenrorixWebConnection connection = new FenrorixWebConnection(new Uri(server.Url + "page.xhtml"), new CookieContainer());
            List<string> events = new List<string>();
            // The output folder is missing, so every attempt fails; the user cancels after the first.
            connection.Error += delegate { events.Add("error"); connection.CancelDownload(); };
            connection.Cancelled += delegate { events.Add("cancelled"); };
            connection.DoDownload(new Fenrorix.IO.File(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "out.bin")));
            Assert.Equal(new[] { "error", "cancelled" }, events);
            Assert.Equal(2, server.Hits);
        }
    }

    [Fact]
    public void GetTextResponse_Retries418UntilTheAttemptsRunOut_But404Once()
    {
        using (PageServer server = new PageServer(Site()))
        {
            FenrorixWebConnection teapot = new FenrorixWebConnection(new Uri(server.Url + "status/418"), new CookieContainer());
            teapot.MaxRetryAttempts = 3;
            Assert.Contains("maximum retry attempts (3)", Assert.Throws<WebException>(() => teapot.GetTextResponse()).Message);
            Assert.Equal(3, server.Hits);
            Assert.Throws<WebException>(() => new FenrorixWebConnection(new Uri(server.Url + "status/404"), new CookieContainer()).GetTextResponse());
            Assert.Equal(4, server.Hits);
        }
    }

    // ---- 2. EreConnection and EreConnector ----

    [Fact]
    public void EreSession_EachStepStopsAtItsFirstHiddenString()
    {
        EreConnection ere = new EreConnection();
        SSDocumentIndex cases, exhibits;
        Dictionary<string, Action> steps = new Dictionary<string, Action>
        {
            { "6738", () => ere.Login("user", "secret", null) },
            { "6665", () => ere.GetAgreementHtml() },
            { "8371", () => ere.InitiateOTPValidation(null) },
            { "8983", () => ere.SubmitOneTimePassword("123456", null) },
            { "11770", () => ere.GetClaimantDocumentList(new Ssn("123-45-6789"), out cases, out exhibits) },
            { "12379", () => ere.GetDownloads() },
            { "13064", () => ere.Download(new Uri("http://127.0.0.1/x"), new Fenrorix.IO.File(Path.GetTempFileName())).StartDownload() },
            { "13099", () => ere.Logout() },
            { "6203", () => ere.EnableKeepAlive() },
        };
        foreach (KeyValuePair<string, Action> step in steps)
            Assert.EndsWith("index " + step.Key, Assert.Throws<NotSupportedException>(step.Value).Message);
        Assert.Equal(EreLoginState.LoggedOff, ere.LoginState);

        // The unattended sign-in reports the same stop as a server error.
        EreConnector connector = new EreConnector();
        Exception raised = null;
        connector.ErrorOccurred += delegate(object s, Fenrorix.Util.ErrorEventArgs e) { raised = e.Exception; };
        Assert.Equal(EreLoginResult.ServerError, connector.Connect("user", "secret", "token"));
        Assert.EndsWith("index 6738", raised.Message);
        Assert.Same(raised, connector.Exception);
    }

    [Fact]
    public void InitiateDownload_RequiresAnAuthenticatedSession()
    {
        Assert.Throws<InvalidOperationException>(() => new EreConnection().InitiateDownload(new Ssn("123-45-6789"), 1, true, false, false, false));
    }

    [Fact]
    public void WaitForTempCode_ReturnsAtOnceWhenNoCodeIsAwaited()
    {
        Stopwatch watch = Stopwatch.StartNew();
        new EreConnection().WaitForTempCode(null, 10000);
        Assert.True(watch.ElapsedMilliseconds < 2000);
    }

    // ---- 3. GmailMonitor and ImapConnection ----

    [Fact]
    public void GmailMonitor_ReadsTheCodeOfTodaysNewestMailOverImap()
    {
        using (ImapServer imap = new ImapServer(true, ImapDate(DateTime.Now.AddMinutes(-2)), "Your one-time code is 482913.\r\nIt expires in 10 minutes.\r\n"))
        {
            using (GmailMonitor monitor = new GmailMonitor { Host = "127.0.0.1", Port = imap.Port, Ssl = false, UserName = "clerk@example.com", GmailToken = "tok" })
                Assert.Equal("482913", monitor.GetTodaysTempCode(35));
            string auth = Encoding.ASCII.GetString(Convert.FromBase64String(imap.Commands[0].Split(' ')[3]));
            Assert.Equal("user=clerk@example.com\u0001auth=Bearer tok\u0001\u0001", auth);
            Assert.Equal("A3 SEARCH SINCE " + DateTime.Now.ToString("d-MMM-yyyy", CultureInfo.InvariantCulture), imap.Commands[2]);
            Assert.Equal("A4 FETCH 2 (INTERNALDATE BODY[TEXT])", imap.Commands[3]);
        }
    }

    [Fact]
    public void GmailMonitor_MailOlderThanTheLimitTimesOut_AndARefusedSignInThrows()
    {
        using (ImapServer imap = new ImapServer(true, ImapDate(DateTime.Now.AddMinutes(-40)), "Code 482913\r\n"))
        using (GmailMonitor monitor = new GmailMonitor { Host = "127.0.0.1", Port = imap.Port, Ssl = false })
            Assert.Throws<TempCodeTimeoutException>(() => monitor.GetTodaysTempCode(35));
        using (ImapServer imap = new ImapServer(false, null, null))
        {
            var signIn = System.Threading.Tasks.Task.Run(() => Record.Exception(() => new GmailMonitor { Host = "127.0.0.1", Port = imap.Port, Ssl = false }.GetTodaysTempCode(35)));
            Assert.True(signIn.Wait(10000), "the refused sign-in returns");
            Assert.IsType<InvalidGmailLoginException>(signIn.Result);
            Assert.Equal("", imap.Commands[1]);
        }
    }

    // ---- 4. App.Xml transforms ----

    [Fact]
    public void SSParser_OnAnIndexPage_EveryTransformStopsAtItsFirstHiddenName()
    {
        XmlDocument page = Fenrorix.Misc.HtmlTidy.ParseToXhtml(File.ReadAllText(Path.Combine(Site(), "index.html")));
        Assert.Null(SSParser.Parse(page));
        Assert.EndsWith("index 23943", Assert.Throws<NotSupportedException>(() => new XmlDocumentTransform().Transform(page)).Message);
        Assert.EndsWith("index 23943", Assert.Throws<NotSupportedException>(() => new XmlSigner().Transform(page)).Message);
        Assert.EndsWith("index 23943", Assert.Throws<NotSupportedException>(() => DocumentTransformer.TransformDocument(page, true)).Message);
        Assert.Null(new BasicSigningContext().Transform(page));
    }
}
