// Proxy classes of the pages and forms whose targets are members of Program and
// App.Properties.Resources and of the library's services (FenrorixServices, FenrorixState,
// EreConnection). Same rules as Proxies.Pages.cs.
using System;
using System.Windows.Forms;

namespace App
{
    internal static class PasscodePageTempPasscodeSuccessful
    {
        public static bool Invoke(PasscodePage page) { return page.TempPasscodeSuccessful; }
    }

    internal static class NewDownloadService
    {
        public static DownloadService Call() { return new DownloadService(); }
        public static ClientService Invoke() { return ClientService.Instance; }
    }

    internal static class FenrorixStateConversionsRemaining
    {
        public static int Invoke(Fenrorix.FenrorixState state) { return state.ConversionsRemaining; }
    }

    internal static class FenrorixStateToString
    {
        public static string Invoke(Fenrorix.FenrorixState state) { return state.ToString(); }
    }

    internal static class FenrorixServicesState
    {
        public static Fenrorix.FenrorixState Invoke(Fenrorix.FenrorixServices services) { return services.State; }
        public static Fenrorix.FenrorixState Call(Fenrorix.FenrorixServices services) { return Invoke(services); }
    }

    internal static class SetLoginStateChangedEventArgsPreviousLoginState
    {
        public static void Invoke(LoginStateChangedEventArgs e, StepKind value) { e.PreviousLoginState = value; }
    }

    internal static class LoginSessionLoginState
    {
        public static StepKind Call() { return LoginSession.LoginState; }
    }

    internal static class ProgramAutomatedMode
    {
        public static bool Call() { return Program.AutomatedMode; }
    }

    internal static class LoginStateChangedEventArgsLoginState
    {
        public static StepKind Invoke(LoginStateChangedEventArgs e) { return e.LoginState; }
    }

    internal static class SetLoginStateChangedEventArgsLoginState
    {
        public static void Invoke(LoginStateChangedEventArgs e, StepKind value) { e.LoginState = value; }
    }

    internal static class AddEreConnectionLoggedOffHandler
    {
        public static void Invoke(Fenrorix.EreConnection connection, EventHandler<Fenrorix.LoggedOffEventArgs> handler) { connection.LoggedOff += handler; }
    }

    internal static class FenrorixStateIsAuthenticated
    {
        public static bool Invoke(Fenrorix.FenrorixState state) { return state.IsAuthenticated; }
        public static bool Call(Fenrorix.FenrorixState state) { return Invoke(state); }
    }

    internal static class EreConnectionLoginState
    {
        public static Fenrorix.EreLoginState Invoke(Fenrorix.EreConnection connection) { return connection.LoginState; }
    }

    internal static class SsnLookupFormClose
    {
        public static void Invoke(SsnLookupForm form) { form.Close(); }
    }

    internal static class ProgramServicesParseIndexSummary
    {
        public static System.Xml.XmlDocument Invoke(System.Xml.XmlDocument document) { return Program.Services.ParseIndexSummary(document); }
    }
}
