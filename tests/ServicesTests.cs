using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Fenrorix;
using Fenrorix.FenrorixBusinessServices;
using Fenrorix.Ui;
using Newtonsoft.Json.Linq;
using Xunit;

public class ServicesTests
{
    static ServicesTests()
    {
        if (Common.Logger == null)
            Common.Logger = new Fenrorix.IO.Logger(new Fenrorix.IO.File(Path.Combine(Path.GetTempPath(), "ServicesTests.log")));
    }

    // An advanced_settings_override.txt entry, as FenrorixSettings.Load keeps it.
    static void Override(string key, string value)
    {
        if (FenrorixSettings.overrideSettings == null)
            FenrorixSettings.overrideSettings = new Dictionary<string, string>();
        FenrorixSettings.overrideSettings[key] = value;
    }

    [Fact]
    public void ServicesPollAndLoginReachTheGeneratedClient()
    {
        // The service address; Mono's WCF fails before anything is sent.
        Override("CodeValidationService", "http://127.0.0.1:1/MainModuleService.svc");
        FenrorixServices services = new FenrorixServices();
        Fenrorix.Event.Task<Fenrorix.Util.Tuple<FenrorixState, bool, string>> login = services.Login("user", "pw");
        for (int i = 0; i < 300 && !login.Complete; i++)
            Thread.Sleep(100);

        Assert.True(login.Complete);
        // Mono's WCF cannot open the message-security channel: the call stops inside the client's operation.
        Assert.IsType<InvalidOperationException>(login.Exception);
        Assert.Contains("MainModuleServiceClient.GetUserDetails", login.Exception.StackTrace);
        Assert.False(services.State.IsAuthenticated);
        int nextCheck = (int)typeof(FenrorixServices).GetField("nextCheck", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        Assert.True(nextCheck - Environment.TickCount > 0, "the usage poll has run and scheduled its next check");
    }

    // The JSON bodies that FenrorixServices.SendErrorReport posts to the stand-in at the
    // ErrorReportingService address while send runs.
    static JObject[] PostedReports(Action send)
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        StringWriter output = new StringWriter();
        HttpListener server = Stubs.ErrorReportServer.Start(port, output);
        try
        {
            Override("ErrorReportingService", "http://127.0.0.1:" + port + "/");
            App.Program.Services = new FenrorixServices();
            send();
            Thread.Sleep(200);

            string came;
            lock (output)
                came = output.ToString();
            const string head = "POST /ErrorReport.api application/json";
            Assert.StartsWith(head, came);
            return Array.ConvertAll(came.Substring(head.Length).Split(new[] { head }, StringSplitOptions.None), JObject.Parse);
        }
        finally
        {
            server.Stop();
        }
    }

    [Fact]
    public void ErrorDialogSendsItsReportThroughTheProgramsHandler()
    {
        App.ErrorReportSetHandler.Invoke((Fenrorix.Util.Callback<ErrorReport>)Delegate.CreateDelegate(typeof(Fenrorix.Util.Callback<ErrorReport>),
            typeof(App.Program).GetMethod("ReportSubmitted", BindingFlags.NonPublic | BindingFlags.Static)));
        JObject report = PostedReports(() =>
        {
            using (ErrorDialog dialog = new ErrorDialog(new Version(1, 2, 3, 4), "It broke.", "Error", new InvalidOperationException("boom \"quoted\""), "step 2"))
            {
                dialog.Show();
                ((Button)dialog.Controls["send"]).PerformClick();
            }
        })[0];
        Assert.Equal("1.2.3.4", (string)report["attributes"]["version"]);
        Assert.Equal("step 2", (string)report["attributes"]["details"]);
        Assert.StartsWith("System.InvalidOperationException: boom \"quoted\"", (string)report["message"]);
    }

    [Fact]
    public void BuildReportsGoAsJsonOneAfterAnother()
    {
        App.DownloadRequest request = new App.DownloadRequest
        {
            Ssn = new Fenrorix.SocialSecurity.Ssn("123-45-6789"), Name = "Jane \"JD\" Doe", PageCount = 12, Succeeded = true,
            OutputFile = new Fenrorix.IO.File("/tmp/out; a.pdf")
        };
        // One report per built document, to one host: each must leave its connection free for the next.
        JObject[] reports = PostedReports(() =>
        {
            System.Threading.Tasks.Task three = System.Threading.Tasks.Task.Run(() =>
            {
                for (int i = 0; i < 3; i++)
                    App.ClientService.Instance.Send(request);
            });
            Assert.True(three.Wait(TimeSpan.FromSeconds(20)), "the third report was not sent");
        });
        Assert.Equal(3, reports.Length);
        JObject report = reports[2];
        Assert.Equal("123-45-6789", (string)report["attributes"]["ssn"]);
        Assert.Equal("Jane \"JD\" Doe", (string)report["attributes"]["name"]);
        Assert.Equal(12, (int)report["attributes"]["pages"]);
        Assert.Equal("built /tmp/out; a.pdf", (string)report["message"]);
    }

    [Fact]
    public void FaultBecomesUserException()
    {
        Exception fromFenrorixFault = FenrorixException.FromFault(new FaultException<FenrorixFault>(new FenrorixFault { Message = "Unknown coupon" }));
        Exception fromDetail = FenrorixException.FromFault(new FaultException<ExceptionDetail>(new ExceptionDetail(new Exception("Card declined"))));

        Assert.IsType<FenrorixServicesUserException>(fromFenrorixFault);
        Assert.Equal("Unknown coupon", fromFenrorixFault.Message);
        Assert.IsType<FenrorixServicesUserException>(fromDetail);
        Assert.Equal("Card declined", fromDetail.Message);
    }

    [Fact]
    public void ServiceModeIsNetworkOnlyForHttps()
    {
        Override("CodeValidationService", "https://127.0.0.1:1/MainModuleService.svc");
        bool https = Common.OnceUpon.Mode == Common.OnceUpon.NETWORK;
        Override("CodeValidationService", "http://127.0.0.1:1/MainModuleService.svc");
        bool http = Common.OnceUpon.Mode == Common.OnceUpon.NETWORK;

        Assert.True(https);
        Assert.False(http);
    }

    [Fact]
    public void IndexThatNoParserAcceptsIsATransformError()
    {
        XmlDocument page = new XmlDocument();
        page.LoadXml("<html><body/></html>");

        Assert.Throws<FenrorixTransformException>(() => new FenrorixServices().ParseIndex(page, true));
    }

    [Fact]
    public void VoucherReplyWithoutTheVendorsSignatureIsRefused()
    {
        string content = Convert.ToBase64String(Encoding.ASCII.GetBytes("voucher-42"));
        string signature = Convert.ToBase64String(new byte[256]);

        Assert.False(new FenrorixServices().AssymetricVerifyStringFromBase64(content, signature));
    }
}
