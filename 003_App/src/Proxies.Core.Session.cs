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
    internal static class ToolStripItemCollectionItem
    {
        internal static ToolStripItem Invoke(ToolStripItemCollection items, int index) { return items[index]; }
    }

    internal static class ToolStripItems
    {
        internal static ToolStripItemCollection Invoke(ToolStrip toolStrip) { return toolStrip.Items; }
    }

    internal static class AddFenrorixServicesStateChangedHandler
    {
        internal static void Invoke(FenrorixServices services, EventHandler<EventArgs<FenrorixState>> handler) { services.StateChanged += handler; }
    }

    internal static class RemoveFenrorixServicesStateChangedHandler
    {
        internal static void Invoke(FenrorixServices services, EventHandler<EventArgs<FenrorixState>> handler) { services.StateChanged -= handler; }
    }

    internal static class AddToolStripDisposedHandler
    {
        internal static void Invoke(ToolStrip toolStrip, EventHandler handler) { toolStrip.Disposed += handler; }
    }

    internal static class StringFormatTwoArguments
    {
        internal static string Call(string format, object arg0, object arg1) { return string.Format(format, arg0, arg1); }
        internal static string Invoke(string format, object arg0, object arg1) { return string.Format(format, arg0, arg1); }
    }

    internal static class Int32ToString
    {
        internal static string Call(ref int value) { return value.ToString(); }
    }

    internal static class EventArgsOfFenrorixStateValue
    {
        internal static FenrorixState Invoke(EventArgs<FenrorixState> e) { return e.Value; }
    }

    // AppController
    internal static class DictionaryOfStringStringKeys
    {
        internal static Dictionary<string, string>.KeyCollection Call(Dictionary<string, string> dictionary) { return dictionary.Keys; }
    }

    internal static class DictionaryKeyCollectionGetEnumerator
    {
        internal static Dictionary<string, string>.KeyCollection.Enumerator Call(Dictionary<string, string>.KeyCollection keys) { return keys.GetEnumerator(); }
    }

    internal static class DictionaryKeyCollectionEnumeratorMoveNext
    {
        internal static bool Invoke(ref Dictionary<string, string>.KeyCollection.Enumerator keys) { return keys.MoveNext(); }
    }

    internal static class DictionaryKeyCollectionEnumeratorCurrent
    {
        internal static string Invoke(ref Dictionary<string, string>.KeyCollection.Enumerator keys) { return keys.Current; }
    }

    internal static class DictionaryOfStringStringItem
    {
        internal static string Call(Dictionary<string, string> dictionary, string key) { return dictionary[key]; }
    }

    internal static class AppControllerDocumentIndex
    {
        internal static SSDocumentIndex Invoke(AppController controller) { return controller.DocumentIndex; }
    }

    internal static class SetAppControllerDocumentIndex
    {
        internal static void Invoke(AppController controller, SSDocumentIndex index) { controller.DocumentIndex = index; }
    }

    internal static class ClearSSDocumentIndexSections
    {
        internal static void Call(SSDocumentIndex index) { index.Sections.Clear(); }
    }

    internal static class CreateGuidDigitsString
    {
        internal static string Invoke() { return Guid.NewGuid().ToString("N"); }
    }

    internal static class AppControllerSource
    {
        internal static EdibSource Invoke(AppController controller) { return controller.Source; }
    }

    internal static class DisposeEdibSourceIfNotNull
    {
        internal static void Invoke(EdibSource source)
        {
            if (source != null)
                source.Dispose();
        }
    }

    // LoginForm3
    internal static class FenrorixServicesProxyUser
    {
        internal static string Invoke() { return FenrorixServices.ProxyUser; }
    }

    internal static class SetFenrorixServicesProxyUser
    {
        internal static void Invoke(string user) { FenrorixServices.ProxyUser = user; }
    }

    internal static class SetFenrorixServicesProxyPassword
    {
        internal static void Invoke(string password) { FenrorixServices.ProxyPassword = password; }
    }

    internal static class LoginForm3Username
    {
        internal static string Invoke(LoginForm3 form) { return form.Username; }
        internal static string Call(LoginForm3 form) { return form.Username; }
    }

    internal static class TextBoxBaseSelectAll
    {
        internal static void Invoke(TextBoxBase box) { box.SelectAll(); }
        internal static void Call(TextBoxBase box) { box.SelectAll(); }
    }

    // MainForm
    internal static class SystemColorsControlText
    {
        internal static Color Call() { return SystemColors.ControlText; }
        internal static Color Invoke() { return SystemColors.ControlText; }
    }

    internal static class ImageResourcesAwBigLogo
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
    internal static class FormActivate
    {
        internal static void Invoke(Form form) { form.Activate(); }
    }

    internal static class ControlShow
    {
        internal static void Invoke(Control control) { control.Show(); }
    }

    internal static class User32SetForegroundWindow
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr window);

        internal static bool Call(IntPtr window) { return SetForegroundWindow(window); }
        internal static bool Invoke(IntPtr window) { return SetForegroundWindow(window); }
    }

    internal static class FenrorixSettingsAwAC
    {
        internal static string Call() { return FenrorixSettings.AwAC; }
    }

    internal static class NewStringBuilder
    {
        internal static StringBuilder Call() { return new StringBuilder(); }
    }

    internal static class FenrorixWebExceptionRequest
    {
        internal static HttpWebRequest Invoke(FenrorixWebException exception) { return exception.Request; }
    }

    internal static class FenrorixWebExceptionResponse
    {
        internal static HttpWebResponse Invoke(FenrorixWebException exception) { return exception.Response; }
    }

    internal static class HttpWebRequestProxy
    {
        internal static IWebProxy Invoke(HttpWebRequest request) { return request.Proxy; }
    }

    internal static class HttpWebRequestRequestUri
    {
        internal static Uri Invoke(HttpWebRequest request) { return request.RequestUri; }
    }

    internal static class IWebProxyIsBypassed
    {
        internal static bool Invoke(IWebProxy proxy, Uri address) { return proxy.IsBypassed(address); }
    }

    internal static class HttpWebRequestAddress
    {
        internal static Uri Invoke(HttpWebRequest request) { return request.Address; }
    }

    internal static class IWebProxyGetProxy
    {
        internal static Uri Invoke(IWebProxy proxy, Uri address) { return proxy.GetProxy(address); }
    }

    internal static class IWebProxyCredentials
    {
        internal static ICredentials Invoke(IWebProxy proxy) { return proxy.Credentials; }
    }

    internal static class StringBuilderAppendLine
    {
        internal static StringBuilder Invoke(StringBuilder builder, string line) { return builder.AppendLine(line); }
    }

    internal static class HttpWebResponseStatusCode
    {
        internal static HttpStatusCode Invoke(HttpWebResponse response) { return response.StatusCode; }
    }

    internal static class HttpWebResponseStatusDescription
    {
        internal static string Invoke(HttpWebResponse response) { return response.StatusDescription; }
    }

    internal static class RegistrySettingsGet
    {
        internal static string Call(RegistrySettings settings, string name, string defaultValue) { return settings.Get(name, defaultValue); }
    }

    internal static class NewProcessStartInfo
    {
        internal static ProcessStartInfo Call() { return new ProcessStartInfo(); }
    }

    internal static class SetProcessStartInfoFileName
    {
        internal static void Invoke(ProcessStartInfo info, string fileName) { info.FileName = fileName; }
    }

    internal static class SetProcessStartInfoUseShellExecute
    {
        internal static void Invoke(ProcessStartInfo info, bool useShellExecute) { info.UseShellExecute = useShellExecute; }
    }

    internal static class FenrorixServicesCheckVersion
    {
        internal static Task<XmlDocument> Invoke(FenrorixServices services, string version) { return services.CheckVersion(version); }
        internal static Task<XmlDocument> Call(FenrorixServices services, string version) { return services.CheckVersion(version); }
    }

    internal static class TaskOfXmlDocumentSynchronize
    {
        internal static void Invoke(Task<XmlDocument> task, Control control) { task.Synchronize(control); }
    }

    internal static class TaskOfXmlDocumentOnCompleted
    {
        internal static void Invoke(Task<XmlDocument> task, Callback<XmlDocument> callback) { task.OnCompleted(callback); }
    }

    internal static class FenrorixServicesUpdateConversionUsageNow
    {
        internal static Task<int> Invoke(FenrorixServices services) { return services.UpdateConversionUsageNow(); }
        internal static Task<int> Call(FenrorixServices services) { return services.UpdateConversionUsageNow(); }
    }

    internal static class FenrorixSettingsIsBetaInstallation
    {
        internal static bool Call() { return FenrorixSettings.IsBetaInstallation; }
    }

    internal static class FenrorixSettingsMustAcceptEula
    {
        internal static bool Call() { return FenrorixSettings.MustAcceptEula; }
    }

    internal static class FenrorixSettingsEulaAccepted
    {
        internal static void Call() { FenrorixSettings.EulaAccepted(); }
    }
}

namespace App
{
    // LoginForm
    internal static class SetLoginFormInitiateOtp
    {
        internal static void Invoke(LoginForm form, bool value) { form.InitiateOtp = value; }
    }

    internal static class SetLoginFormTestingFullyAutomatedMode
    {
        internal static void Invoke(LoginForm form, bool value) { form.TestingFullyAutomatedMode = value; }
    }

    internal static class SetLoginFormFullyAutomatedModeEnabled
    {
        internal static void Invoke(LoginForm form, bool value) { form.FullyAutomatedModeEnabled = value; }
    }

    internal static class LoginFormTestingFullyAutomatedMode
    {
        internal static bool Invoke(LoginForm form) { return form.TestingFullyAutomatedMode; }
    }

    internal static class FenrorixSettingsLastEreUsername
    {
        internal static string Invoke() { return FenrorixSettings.LastEreUsername; }
    }

    internal static class FenrorixSettingsLastErePassword
    {
        internal static string Invoke() { return FenrorixSettings.LastErePassword; }
    }

    internal static class FenrorixSettingsEreUserId
    {
        internal static string Invoke() { return FenrorixSettings.EreUserId; }
    }

    internal static class FenrorixSettingsEreAC
    {
        internal static string Invoke() { return FenrorixSettings.EreAC; }
    }

    internal static class SetFormTopMost
    {
        internal static void Invoke(Form form, bool topMost) { form.TopMost = topMost; }
    }

    internal static class SystemColorsWindow
    {
        internal static Color Invoke() { return SystemColors.Window; }
        internal static Color Call() { return SystemColors.Window; }
    }

    internal static class LoginFormEreConnection
    {
        internal static EreConnection Invoke(LoginForm form) { return form.EreConnection; }
    }

    internal static class EreConnectionDispose
    {
        internal static void Call(EreConnection connection) { connection.Dispose(); }
    }

    internal static class EreConnectionGetAgreementHtml
    {
        internal static string Call(EreConnection connection) { return connection.GetAgreementHtml(); }
    }

    internal static class SetWebBrowserDocumentText
    {
        internal static void Call(WebBrowser browser, string html) { browser.DocumentText = html; }
    }
}

namespace App
{
    using Fenrorix.IO;
    using Fenrorix.SocialSecurity;

    // DocumentIndexForm
    internal static class FenrorixSettingsLastExpressModeUsage
    {
        internal static DateTime Call() { return FenrorixSettings.LastExpressModeUsage; }
    }

    internal static class SetFenrorixSettingsLastExpressModeUsage
    {
        internal static void Call(DateTime time) { FenrorixSettings.LastExpressModeUsage = time; }
    }

    internal static class FenrorixSettingsSave
    {
        internal static void Call() { FenrorixSettings.Save(); }
    }

    internal static class DateTimeInequalityOperator
    {
        internal static bool Call(DateTime a, DateTime b) { return a != b; }
    }

    internal static class TimeSpanTicks
    {
        internal static long Call(ref TimeSpan span) { return span.Ticks; }
    }

    internal static class DateTimeAddSeconds
    {
        internal static DateTime Call(ref DateTime time, long seconds) { return time.AddSeconds(seconds); }
    }

    internal static class CommonMapToDemoClaimantName
    {
        internal static string Call(string name) { return Fenrorix.Common.MapToDemoClaimantName(name); }
    }

    internal static class SSDocumentIndexName
    {
        internal static string Invoke(SSDocumentIndex index) { return index.Name; }
        internal static string InvokeVirtual(SSDocumentIndex index) { return index.Name; }
    }

    internal static class SSDocumentIndexSsn
    {
        internal static Ssn? Invoke(SSDocumentIndex index) { return index.Ssn; }
        internal static Ssn? InvokeVirtual(SSDocumentIndex index) { return index.Ssn; }
    }

    internal static class SSDocumentIndexSections
    {
        internal static List<SSDocumentSection> Invoke(SSDocumentIndex index) { return index.Sections; }
        internal static List<SSDocumentSection> InvokeVirtual(SSDocumentIndex index) { return index.Sections; }
    }

    internal static class SSDocumentSectionEntries
    {
        internal static List<SSDocumentEntry> Invoke(SSDocumentSection section) { return section.Entries; }
        internal static List<SSDocumentEntry> InvokeVirtual(SSDocumentSection section) { return section.Entries; }
    }

    internal static class SSDocumentEntryTitle
    {
        internal static string Invoke(SSDocumentEntry entry) { return entry.Title; }
        internal static string InvokeVirtual(SSDocumentEntry entry) { return entry.Title; }
    }

    internal static class SSDocumentSectionTitle
    {
        internal static string Invoke(SSDocumentSection section) { return section.Title; }
        internal static string InvokeVirtual(SSDocumentSection section) { return section.Title; }
    }

    internal static class SSDocumentEntryFields
    {
        internal static SSDocumentEntry.FieldsCollection Invoke(SSDocumentEntry entry) { return entry.Fields; }
        internal static SSDocumentEntry.FieldsCollection InvokeVirtual(SSDocumentEntry entry) { return entry.Fields; }
    }

    internal static class FormHide
    {
        internal static void Call(Form form) { form.Hide(); }
    }

    internal static class NewInvalidOperationException
    {
        internal static Exception Call() { return new InvalidOperationException(); }
    }

    internal static class MessageBoxShowWithOwner
    {
        internal static DialogResult Call(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        internal static DialogResult Invoke(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        internal static DialogResult InvokeVirtual(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
    }

    internal static class LoginForm2SelectedOption
    {
        internal static int Invoke(LoginForm2 form) { return form.SelectedOption; }
    }

    internal static class FenrorixSettingsPdfSaveDirectory
    {
        internal static File Call() { return FenrorixSettings.PdfSaveDirectory; }
    }

    internal static class GetPdfSaveFilename
    {
        internal static string Call(string name, string ssn, string type, string format) { return FenrorixSettings.GetPdfSaveFilename(name, new Ssn(ssn), type, format); }
    }

    internal static class SSDocumentIndexIsBatch
    {
        internal static bool Invoke(SSDocumentIndex index) { return index.IsBatch; }
        internal static bool InvokeVirtual(SSDocumentIndex index) { return index.IsBatch; }
    }

    internal static class SetFileDialogFilter
    {
        internal static void Invoke(FileDialog dialog, string filter) { dialog.Filter = filter; }
        internal static void Call(FileDialog dialog, string filter) { dialog.Filter = filter; }
    }

    internal static class SetFileDialogInitialDirectory
    {
        internal static void Invoke(FileDialog dialog, string folder) { dialog.InitialDirectory = folder; }
    }

    internal static class SetFileDialogFileName
    {
        internal static void Invoke(FileDialog dialog, string fileName) { dialog.FileName = fileName; }
    }

    internal static class HelpShowHelp
    {
        internal static void Call(string url) { Help.ShowHelp(null, url); }
    }

    internal static class SystemColorsGrayText
    {
        internal static Color Call() { return SystemColors.GrayText; }
    }

    internal static class SetControlForeColor
    {
        internal static void Invoke(Control control, Color color) { control.ForeColor = color; }
    }

    internal static class EreConnectionGetClaimantDocumentList
    {
        internal static void Invoke(EreConnection connection, Ssn ssn, ref SSDocumentIndex caseDocuments, ref SSDocumentIndex exhibits)
        {
            connection.GetClaimantDocumentList(ssn, out caseDocuments, out exhibits);
        }
    }

    internal static class LoggerError
    {
        internal static void Invoke(Logger logger, Exception error, bool stackTrace) { logger.Error(error, stackTrace); }
        internal static void InvokeVirtual(Logger logger, Exception error, bool stackTrace) { logger.Error(error, stackTrace); }
    }
}
