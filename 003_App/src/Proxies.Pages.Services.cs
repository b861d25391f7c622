// Proxy classes of the pages and forms whose targets are not in this branch yet: members of
// Program and App.Properties.Resources (app1's part of 003) and of the library's services
// (FenrorixServices, FenrorixState, EreConnection). Same rules as Proxies.Pages.cs.
using System;
using System.Windows.Forms;

namespace App
{
    internal static class InstanceHolder130
    {
        public static bool Invoke(PasscodePage page) { return page.TempPasscodeSuccessful; }
    }

    internal static class Holder104
    {
        public static DownloadService Call() { return new DownloadService(); }
        public static ClientService Invoke() { return ClientService.Instance; }
    }

    internal static class InstanceHolder083
    {
        public static int Invoke(Fenrorix.FenrorixState state) { return state.ConversionsRemaining; }
    }

    internal static class InstanceHolder120
    {
        public static string Invoke(Fenrorix.FenrorixState state) { return state.ToString(); }
    }

    internal static class InstanceHolder30
    {
        public static Fenrorix.FenrorixState Invoke(Fenrorix.FenrorixServices services) { return services.State; }
        public static Fenrorix.FenrorixState Call(Fenrorix.FenrorixServices services) { return Invoke(services); }
    }

    internal static class InstanceHolder49
    {
        public static void Invoke(LoginStateChangedEventArgs e, StepKind value) { e.PreviousLoginState = value; }
    }

    internal static class MesaHolder
    {
        public static StepKind Call() { return LoginSession.LoginState; }
    }

    internal static class PackageLabel
    {
        public static bool Call() { return Program.AutomatedMode; }
    }

    internal static class ProtectedInstanceHolder38
    {
        public static StepKind Invoke(LoginStateChangedEventArgs e) { return e.LoginState; }
    }

    internal static class SingletonHolder112
    {
        public static void Invoke(LoginStateChangedEventArgs e, StepKind value) { e.LoginState = value; }
    }

    internal static class StaticHolder136
    {
        public static void Invoke(Fenrorix.EreConnection connection, EventHandler<Fenrorix.LoggedOffEventArgs> handler) { connection.LoggedOff += handler; }
    }

    internal static class TaskBoard
    {
        public static bool Invoke(Fenrorix.FenrorixState state) { return state.IsAuthenticated; }
        public static bool Call(Fenrorix.FenrorixState state) { return Invoke(state); }
    }

    internal static class UplandHolder
    {
        public static Fenrorix.EreLoginState Invoke(Fenrorix.EreConnection connection) { return connection.LoginState; }
    }

    internal static class CaptchaGate
    {
        public static void Invoke(SsnLookupForm form) { form.Close(); }
    }

    internal static class SingletonHolder1352
    {
        public static System.Xml.XmlDocument Invoke(System.Xml.XmlDocument document) { return Program.Services.ParseIndexSummary(document); }
    }
}
