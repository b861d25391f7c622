// Proxy classes of the core files that work through the service and the session
// (StatusBarPresenter, AppController, LoginForm3, MainForm); see Proxies.Core.cs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fenrorix;
using Fenrorix.Util;

namespace App
{
    // StatusBarPresenter
    internal static class InstanceHolder009
    {
        internal static ToolStripItem Invoke(ToolStripItemCollection items, int index) { return items[index]; }
    }

    internal static class SingletonHolder19
    {
        internal static ToolStripItemCollection Invoke(ToolStrip toolStrip) { return toolStrip.Items; }
    }

    internal static class InstanceHolder14
    {
        internal static void Invoke(FenrorixServices services, EventHandler<EventArgs<FenrorixState>> handler) { services.StateChanged += handler; }
    }

    internal static class InstanceHolder073
    {
        internal static void Invoke(FenrorixServices services, EventHandler<EventArgs<FenrorixState>> handler) { services.StateChanged -= handler; }
    }

    internal static class Holder073
    {
        internal static void Invoke(ToolStrip toolStrip, EventHandler handler) { toolStrip.Disposed += handler; }
    }

    internal static class FaqBoard
    {
        internal static string Call(string format, object arg0, object arg1) { return string.Format(format, arg0, arg1); }
        internal static string Invoke(string format, object arg0, object arg1) { return string.Format(format, arg0, arg1); }
    }

    internal static class SingletonHolder1442
    {
        internal static string Call(ref int value) { return value.ToString(); }
    }

    internal static class SingletonHolder58
    {
        internal static FenrorixState Invoke(EventArgs<FenrorixState> e) { return e.Value; }
    }

    // AppController
    internal static class Holder128
    {
        internal static Dictionary<string, string>.KeyCollection Call(Dictionary<string, string> dictionary) { return dictionary.Keys; }
    }

    internal static class Holder070
    {
        internal static Dictionary<string, string>.KeyCollection.Enumerator Call(Dictionary<string, string>.KeyCollection keys) { return keys.GetEnumerator(); }
    }

    internal static class SingletonHolder1192
    {
        internal static bool Invoke(ref Dictionary<string, string>.KeyCollection.Enumerator keys) { return keys.MoveNext(); }
    }

    internal static class SingletonHolder52
    {
        internal static string Invoke(ref Dictionary<string, string>.KeyCollection.Enumerator keys) { return keys.Current; }
    }

    internal static class ProtectedInstanceHolder67
    {
        internal static string Call(Dictionary<string, string> dictionary, string key) { return dictionary[key]; }
    }

    internal static class SharedHolder043
    {
        internal static SSDocumentIndex Invoke(AppController controller) { return controller.DocumentIndex; }
    }

    internal static class SingletonHolder11
    {
        internal static void Invoke(AppController controller, SSDocumentIndex index) { controller.DocumentIndex = index; }
    }

    internal static class CommandQueue
    {
        internal static void Call(SSDocumentIndex index) { index.Sections.Clear(); }
    }

    internal static class VortexHolder
    {
        internal static string Invoke() { return Guid.NewGuid().ToString("N"); }
    }

    internal static class InstanceHolder127
    {
        internal static EdibSource Invoke(AppController controller) { return controller.Source; }
    }

    internal static class ZoneResolver
    {
        internal static void Invoke(EdibSource source)
        {
            if (source != null)
                source.Dispose();
        }
    }

    // LoginForm3
    internal static class InstanceHolder462
    {
        internal static string Invoke() { return FenrorixServices.ProxyUser; }
    }

    internal static class InstanceHolder18
    {
        internal static void Invoke(string user) { FenrorixServices.ProxyUser = user; }
    }

    internal static class SingletonHolder120
    {
        internal static void Invoke(string password) { FenrorixServices.ProxyPassword = password; }
    }

    internal static class InstanceHolder110
    {
        internal static string Invoke(LoginForm3 form) { return form.Username; }
        internal static string Call(LoginForm3 form) { return form.Username; }
    }

    internal static class ProtectedInstanceHolder58
    {
        internal static void Invoke(TextBoxBase box) { box.SelectAll(); }
        internal static void Call(TextBoxBase box) { box.SelectAll(); }
    }

    // MainForm
    internal static class BannerSlot
    {
        internal static Color Call() { return SystemColors.ControlText; }
        internal static Color Invoke() { return SystemColors.ControlText; }
    }

    internal static class Holder008
    {
        internal static Image Call() { return ImageResources.aw_big_logo; }
    }
}

namespace App
{
    using System.Diagnostics;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Xml;
    using Fenrorix.Event;

    // MainForm and HomeScreen
    internal static class InstanceHolder103
    {
        internal static void Invoke(Form form) { form.Activate(); }
    }

    internal static class SingletonHolder84
    {
        internal static void Invoke(Control control) { control.Show(); }
    }

    internal static class InstanceHolder262
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr window);

        internal static bool Call(IntPtr window) { return SetForegroundWindow(window); }
        internal static bool Invoke(IntPtr window) { return SetForegroundWindow(window); }
    }

    internal static class SingletonHolder086
    {
        internal static string Call() { return FenrorixSettings.AwAC; }
    }

    internal static class InstanceHolder322
    {
        internal static StringBuilder Call() { return new StringBuilder(); }
    }

    internal static class ProtectedInstanceHolder50
    {
        internal static HttpWebRequest Invoke(FenrorixWebException exception) { return exception.Request; }
    }

    internal static class StaticHolder041
    {
        internal static HttpWebResponse Invoke(FenrorixWebException exception) { return exception.Response; }
    }

    internal static class ProtectedInstanceHolder65
    {
        internal static IWebProxy Invoke(HttpWebRequest request) { return request.Proxy; }
    }

    internal static class InstanceHolder046
    {
        internal static Uri Invoke(HttpWebRequest request) { return request.RequestUri; }
    }

    internal static class StaticHolder110
    {
        internal static bool Invoke(IWebProxy proxy, Uri address) { return proxy.IsBypassed(address); }
    }

    internal static class SingletonHolder1022
    {
        internal static Uri Invoke(HttpWebRequest request) { return request.Address; }
    }

    internal static class SingletonHolder139
    {
        internal static Uri Invoke(IWebProxy proxy, Uri address) { return proxy.GetProxy(address); }
    }

    internal static class ProtectedInstanceHolder42
    {
        internal static ICredentials Invoke(IWebProxy proxy) { return proxy.Credentials; }
    }

    internal static class StaticHolder126
    {
        internal static StringBuilder Invoke(StringBuilder builder, string line) { return builder.AppendLine(line); }
    }

    internal static class ProtectedInstanceHolder63
    {
        internal static HttpStatusCode Invoke(HttpWebResponse response) { return response.StatusCode; }
    }

    internal static class Holder135
    {
        internal static string Invoke(HttpWebResponse response) { return response.StatusDescription; }
    }

    internal static class StaticHolder111
    {
        internal static string Call(RegistrySettings settings, string name, string defaultValue) { return settings.Get(name, defaultValue); }
    }

    internal static class InstanceHolder133
    {
        internal static ProcessStartInfo Call() { return new ProcessStartInfo(); }
    }

    internal static class InstanceHolder33
    {
        internal static void Invoke(ProcessStartInfo info, string fileName) { info.FileName = fileName; }
    }

    internal static class SingletonHolder125
    {
        internal static void Invoke(ProcessStartInfo info, bool useShellExecute) { info.UseShellExecute = useShellExecute; }
    }

    internal static class Holder111
    {
        internal static Task<XmlDocument> Invoke(FenrorixServices services, string version) { return services.CheckVersion(version); }
        internal static Task<XmlDocument> Call(FenrorixServices services, string version) { return services.CheckVersion(version); }
    }

    internal static class Holder069
    {
        internal static void Invoke(Task<XmlDocument> task, Control control) { task.Synchronize(control); }
    }

    internal static class SingletonHolder082
    {
        internal static void Invoke(Task<XmlDocument> task, Callback<XmlDocument> callback) { task.OnCompleted(callback); }
    }

    internal static class SingletonHolder102
    {
        internal static Task<int> Invoke(FenrorixServices services) { return services.UpdateConversionUsageNow(); }
        internal static Task<int> Call(FenrorixServices services) { return services.UpdateConversionUsageNow(); }
    }

    internal static class SingletonHolder36
    {
        internal static bool Call() { return FenrorixSettings.IsBetaInstallation; }
    }

    internal static class StaticHolder113
    {
        internal static bool Call() { return FenrorixSettings.MustAcceptEula; }
    }

    internal static class Holder035
    {
        internal static void Call() { FenrorixSettings.EulaAccepted(); }
    }
}

namespace App
{
    // LoginForm
    internal static class SingletonHolder61
    {
        internal static void Invoke(LoginForm form, bool value) { form.InitiateOtp = value; }
    }

    internal static class SingletonHolder45
    {
        internal static void Invoke(LoginForm form, bool value) { form.TestingFullyAutomatedMode = value; }
    }

    internal static class SingletonHolder30
    {
        internal static void Invoke(LoginForm form, bool value) { form.FullyAutomatedModeEnabled = value; }
    }

    internal static class InstanceHolder05
    {
        internal static bool Invoke(LoginForm form) { return form.TestingFullyAutomatedMode; }
    }

    internal static class SingletonHolder8
    {
        internal static string Invoke() { return FenrorixSettings.LastEreUsername; }
    }

    internal static class InstanceHolder542
    {
        internal static string Invoke() { return FenrorixSettings.LastErePassword; }
    }

    internal static class StaticHolder066
    {
        internal static string Invoke() { return FenrorixSettings.EreUserId; }
    }

    internal static class InstanceHolder077
    {
        internal static string Invoke() { return FenrorixSettings.EreAC; }
    }

    internal static class ModuleHost
    {
        internal static void Invoke(Form form, bool topMost) { form.TopMost = topMost; }
    }

    internal static class BeaconHolder
    {
        internal static Color Invoke() { return SystemColors.Window; }
        internal static Color Call() { return SystemColors.Window; }
    }

    internal static class StaticHolder031
    {
        internal static EreConnection Invoke(LoginForm form) { return form.EreConnection; }
    }

    internal static class ProtectedInstanceHolder37
    {
        internal static void Call(EreConnection connection) { connection.Dispose(); }
    }

    internal static class Holder076
    {
        internal static string Call(EreConnection connection) { return connection.GetAgreementHtml(); }
    }

    internal static class Holder020
    {
        internal static void Call(WebBrowser browser, string html) { browser.DocumentText = html; }
    }
}

namespace App
{
    using Fenrorix.IO;
    using Fenrorix.SocialSecurity;

    // DocumentIndexForm
    internal static class TalonHolder
    {
        internal static DateTime Call() { return FenrorixSettings.LastExpressModeUsage; }
    }

    internal static class DefaultHolder029
    {
        internal static void Call(DateTime time) { FenrorixSettings.LastExpressModeUsage = time; }
    }

    internal static class SingletonHolder1412
    {
        internal static void Call() { FenrorixSettings.Save(); }
    }

    internal static class LabelPrinter
    {
        internal static bool Call(DateTime a, DateTime b) { return a != b; }
    }

    internal static class InstanceHolder1110
    {
        internal static long Call(ref TimeSpan span) { return span.Ticks; }
    }

    internal static class StaticHolder064
    {
        internal static DateTime Call(ref DateTime time, long seconds) { return time.AddSeconds(seconds); }
    }

    internal static class SingletonHolder018
    {
        internal static string Call(string name) { return Fenrorix.Common.MapToDemoClaimantName(name); }
    }

    internal static class StaticHolder008
    {
        internal static string Invoke(SSDocumentIndex index) { return index.Name; }
        internal static string InvokeVirtual(SSDocumentIndex index) { return index.Name; }
    }

    internal static class SingletonHolder70
    {
        internal static Ssn? Invoke(SSDocumentIndex index) { return index.Ssn; }
        internal static Ssn? InvokeVirtual(SSDocumentIndex index) { return index.Ssn; }
    }

    internal static class InstanceHolder005
    {
        internal static List<SSDocumentSection> Invoke(SSDocumentIndex index) { return index.Sections; }
        internal static List<SSDocumentSection> InvokeVirtual(SSDocumentIndex index) { return index.Sections; }
    }

    internal static class SingletonHolder1072
    {
        internal static List<SSDocumentEntry> Invoke(SSDocumentSection section) { return section.Entries; }
        internal static List<SSDocumentEntry> InvokeVirtual(SSDocumentSection section) { return section.Entries; }
    }

    internal static class InstanceHolder051
    {
        internal static string Invoke(SSDocumentEntry entry) { return entry.Location; }
    }

    internal static class InstanceHolder0492
    {
        internal static string Invoke(SSDocumentEntry entry) { return entry.Title; }
        internal static string InvokeVirtual(SSDocumentEntry entry) { return entry.Title; }
    }

    internal static class ProtectedInstanceHolder35
    {
        internal static string Invoke(SSDocumentSection section) { return section.Title; }
        internal static string InvokeVirtual(SSDocumentSection section) { return section.Title; }
    }

    internal static class MailTemplate
    {
        internal static SSDocumentEntry.FieldsCollection Invoke(SSDocumentEntry entry) { return entry.Fields; }
        internal static SSDocumentEntry.FieldsCollection InvokeVirtual(SSDocumentEntry entry) { return entry.Fields; }
    }

    internal static class InstanceHolder044
    {
        internal static void Call(Form form) { form.Hide(); }
    }

    internal static class QuartzHolder
    {
        internal static Exception Call() { return new InvalidOperationException(); }
    }

    internal static class SingletonHolder23
    {
        internal static void Call(IWin32Window owner, string text) { MessageBox.Show(owner, text); }
        internal static void Invoke(IWin32Window owner, string text) { MessageBox.Show(owner, text); }
        internal static void InvokeVirtual(IWin32Window owner, string text) { MessageBox.Show(owner, text); }
    }

    internal static class Holder127
    {
        internal static int Invoke(LoginForm2 form) { return form.SelectedOption; }
    }

    internal static class InstanceHolder090
    {
        internal static File Call() { return FenrorixSettings.PdfSaveDirectory; }
    }

    internal static class StaticHolder094
    {
        internal static string Call(string name, string ssn, string type, string format) { return FenrorixSettings.GetPdfSaveFilename(name, new Ssn(ssn), type, format); }
    }

    internal static class HeronHolder
    {
        internal static bool Invoke(SSDocumentIndex index) { return index.IsBatch; }
        internal static bool InvokeVirtual(SSDocumentIndex index) { return index.IsBatch; }
    }

    internal static class StaticHolder015
    {
        internal static void Invoke(FileDialog dialog, string filter) { dialog.Filter = filter; }
        internal static void Call(FileDialog dialog, string filter) { dialog.Filter = filter; }
    }

    internal static class ProtectedInstanceHolder20
    {
        internal static void Invoke(FileDialog dialog, string folder) { dialog.InitialDirectory = folder; }
    }

    internal static class SingletonHolder040
    {
        internal static void Invoke(FileDialog dialog, string fileName) { dialog.FileName = fileName; }
    }

    internal static class SingletonHolder31
    {
        internal static void Call(string url) { Help.ShowHelp(null, url); }
    }

    internal static class Holder064
    {
        internal static Color Call() { return SystemColors.GrayText; }
    }

    internal static class InstanceHolder0802
    {
        internal static void Invoke(Control control, Color color) { control.ForeColor = color; }
    }

    internal static class SingletonHolder117
    {
        internal static void Invoke(EreConnection connection, Ssn ssn, ref SSDocumentIndex caseDocuments, ref SSDocumentIndex exhibits)
        {
            connection.GetClaimantDocumentList(ssn, out caseDocuments, out exhibits);
        }
    }

    internal static class SingletonHolder1142
    {
        internal static void Invoke(Logger logger, Exception error, bool stackTrace) { logger.Error(error, stackTrace); }
        internal static void InvokeVirtual(Logger logger, Exception error, bool stackTrace) { logger.Error(error, stackTrace); }
    }

    internal static class BookingSlot
    {
        internal static void Call(IWin32Window owner, string text) { MessageBox.Show(owner, text); }
        internal static void Invoke(IWin32Window owner, string text) { MessageBox.Show(owner, text); }
    }
}
