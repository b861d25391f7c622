using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Xml;
using Fenrorix;
using Fenrorix.FenrorixBusinessServices;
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

    [Fact]
    public void SendErrorReportPostsToTheSettingsUrl()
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
            new FenrorixServices().SendErrorReport("{\"os\":\"linux\"}", "\"boom\"");
            Thread.Sleep(200);

            string came;
            lock (output)
                came = output.ToString();
            Assert.Contains("POST /ErrorReport.api application/json", came);
            Assert.Contains("\"attributes\": {\"os\":\"linux\"}", came);
            Assert.Contains("\"message\": \"boom\"", came);
        }
        finally
        {
            server.Stop();
        }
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
