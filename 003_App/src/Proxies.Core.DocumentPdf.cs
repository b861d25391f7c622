// Proxy classes of DocumentPdfForm (see Proxies.Core.cs).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Fenrorix;
using Fenrorix.Event;
using Fenrorix.IO;
using Fenrorix.SocialSecurity;
using Fenrorix.Ui;
using Fenrorix.Util;

namespace App
{
    internal static class Holder081
    {
        internal static void InvokeVirtual(EreConnection connection) { connection.AddReference(); }
    }

    internal static class StaticHolder029
    {
        internal static void InvokeVirtual(EreConnection connection) { connection.RemoveReference(); }
    }

    internal static class ProtectedInstanceHolder17
    {
        internal static Task<bool> InvokeVirtual(FenrorixServices services, string claimantName, Ssn ssn) { return services.RedeemVoucher(claimantName, ssn); }
    }

    internal static class InstanceHolder282
    {
        internal static Ssn Invoke(ref Ssn? ssn) { return ssn.Value; }
    }

    internal static class StaticHolder093
    {
        internal static Task<bool> Invoke(string name, bool cancelable, object owner) { return new Task<bool>(name, cancelable, owner); }
    }

    internal static class InstanceHolder034
    {
        internal static void InvokeVirtual(Task<bool> task, bool result) { task.SetResult(result); }
    }

    internal static class InstanceHolder004
    {
        internal static void InvokeVirtual(Task<bool> task) { task.Done(); }
    }

    internal static class InstanceHolder007
    {
        internal static void InvokeVirtual(Task<bool> task, Callback<bool> callback) { task.OnCompleted(callback); }
    }

    internal static class KeyBinding
    {
        internal static bool InvokeVirtual(Task<bool> task) { return task.Failed; }
    }

    internal static class AnchorHolder
    {
        internal static bool InvokeVirtual(Task<bool> task) { return task.Cancelled; }
    }

    internal static class InstanceHolder037
    {
        internal static Exception InvokeVirtual(Task<bool> task) { return task.Exception; }
    }

    internal static class InstanceHolder0592
    {
        internal static string InvokeVirtual(Exception error) { return error.Message; }
        internal static string Invoke(Exception error) { return error.Message; }
        internal static string Call(Exception error) { return error.Message; }
    }

    internal static class StaticHolder059
    {
        internal static SSPdfWriter Invoke() { return new SSPdfWriter(); }
    }

    internal static class LinkPreview
    {
        internal static File Invoke() { return new File(User.TempFolder, Guid.NewGuid().ToString("N")); }
    }

    internal static class DefaultHolder027
    {
        internal static EdibSource Invoke(string folder, bool isDrive) { return new DirectoryEdibSource(folder, isDrive); }
    }

    internal static class SingletonHolder049
    {
        internal static int InvokeVirtual(SSDocumentIndex index) { return index.Count; }
    }

    internal static class SingletonHolder124
    {
        internal static SSDocumentIndex Invoke(string name) { return new SSDocumentIndex(name); }
    }

    internal static class SingletonHolder022
    {
        internal static void InvokeVirtual(SSDocumentIndex index, Ssn? ssn) { index.Ssn = ssn; }
    }

    internal static class RampartHolder
    {
        internal static string InvokeVirtual(SSDocumentIndex index) { return index.Claimant; }
    }

    internal static class BrambleHolder
    {
        internal static void InvokeVirtual(SSDocumentIndex index, string claimant) { index.Claimant = claimant; }
    }

    internal static class StaticHolder068
    {
        internal static void InvokeVirtual(SSDocumentIndex index, bool isBatch) { index.IsBatch = isBatch; }
    }

    internal static class InstanceHolder55
    {
        internal static void InvokeVirtual(SSDocumentIndex index, EdibSource source) { index.Source = source; }
    }

    internal static class Holder001
    {
        internal static string InvokeVirtual(SSDocumentIndex index) { return index.Office; }
    }

    internal static class GridCursor
    {
        internal static void InvokeVirtual(SSDocumentIndex index, string office) { index.Office = office; }
    }

    internal static class InstanceHolder067
    {
        internal static string InvokeVirtual(SSDocumentIndex index) { return index.ClaimType; }
    }

    internal static class ProtectedInstanceHolder34
    {
        internal static void InvokeVirtual(SSDocumentIndex index, string claimType) { index.ClaimType = claimType; }
    }

    internal static class SingletonHolder73
    {
        internal static string InvokeVirtual(SSDocumentIndex index) { return index.CaseNumber; }
    }

    internal static class SingletonHolder13
    {
        internal static void InvokeVirtual(SSDocumentIndex index, string caseNumber) { index.CaseNumber = caseNumber; }
    }

    internal static class LogBuffer
    {
        internal static DateTime InvokeVirtual(SSDocumentIndex index) { return index.Created; }
    }

    internal static class SingletonHolder1092
    {
        internal static void InvokeVirtual(SSDocumentIndex index, DateTime created) { index.Created = created; }
    }

    internal static class StaticHolder030
    {
        internal static void InvokeVirtual(Logger logger, string format, object[] args) { logger.Info(format, args); }
    }

    internal static class InstanceHolder140
    {
        internal static List<Pair<SSDocumentEntry, Uri>> Invoke() { return new List<Pair<SSDocumentEntry, Uri>>(); }
    }

    internal static class InstanceHolder1012
    {
        internal static List<SSDocumentSection>.Enumerator InvokeVirtual(List<SSDocumentSection> sections) { return sections.GetEnumerator(); }
    }

    internal static class SingletonHolder052
    {
        internal static bool Invoke(ref List<SSDocumentSection>.Enumerator sections) { return sections.MoveNext(); }
    }

    internal static class StaticHolder076
    {
        internal static SSDocumentSection Invoke(ref List<SSDocumentSection>.Enumerator sections) { return sections.Current; }
    }

    internal static class StockLevel
    {
        internal static SSDocumentSection Invoke(string title, string[] headerFields) { return new SSDocumentSection(title, headerFields); }
    }

    internal static class SingletonHolder119
    {
        internal static PropertyCollection<string> InvokeVirtual(SSDocumentSection section) { return section.HeaderFields; }
    }

    internal static class Holder140
    {
        internal static string[] InvokeVirtual(PropertyCollection<string> fields) { return fields.Clone(); }
        internal static string[] InvokeVirtual(SSDocumentEntry.FieldsCollection fields) { return fields.Clone(); }
    }

    internal static class EstuaryHolder
    {
        internal static List<SSDocumentEntry>.Enumerator InvokeVirtual(List<SSDocumentEntry> entries) { return entries.GetEnumerator(); }
    }

    internal static class DefaultHolder020
    {
        internal static bool Invoke(ref List<SSDocumentEntry>.Enumerator entries) { return entries.MoveNext(); }
    }

    internal static class SingletonHolder019
    {
        internal static SSDocumentEntry Invoke(ref List<SSDocumentEntry>.Enumerator entries) { return entries.Current; }
    }

    internal static class InstanceHolder0692
    {
        internal static bool InvokeVirtual(HashSet<object> set, SSDocumentEntry entry) { return set.Contains(entry); }
    }

    internal static class Holder131
    {
        internal static Uri Invoke(string uri) { return new Uri(uri); }
    }

    internal static class Holder085
    {
        internal static string InvokeVirtual(SSDocumentEntry entry) { return entry.Location; }
    }

    internal static class SingletonHolder059
    {
        internal static SSDocumentEntry Invoke(SSDocumentSection section, string title, string[] items, string location, EdibSource source, bool loadPageCount)
        {
            return new SSDocumentEntry(section, title, items, location, source, loadPageCount);
        }
    }

    internal static class StaticHolder099
    {
        internal static void InvokeVirtual(List<Pair<SSDocumentEntry, Uri>> list, Pair<SSDocumentEntry, Uri> item) { list.Add(item); }
    }

    internal static class PlaylistQueue
    {
        internal static void InvokeVirtual(List<SSDocumentEntry> list, SSDocumentEntry entry) { list.Add(entry); }
    }

    internal static class StaticHolder054
    {
        internal static int InvokeVirtual(List<SSDocumentEntry> list) { return list.Count; }
    }

    internal static class Holder138
    {
        internal static void InvokeVirtual(List<SSDocumentSection> list, SSDocumentSection section) { list.Add(section); }
    }

    internal static class TrackingFeed
    {
        internal static int InvokeVirtual(List<Pair<SSDocumentEntry, Uri>> list) { return list.Count; }
    }

    internal static class StaticHolder079
    {
        internal static Pair<SSDocumentEntry, Uri> InvokeVirtual(List<Pair<SSDocumentEntry, Uri>> list, int index) { return list[index]; }
    }

    /// <summary>
    /// The proxy named SortOrder: EreConnection.Download (not the Windows Forms SortOrder).
    /// </summary>
    internal static class SortOrder
    {
        internal static EreDownloadMonitor InvokeVirtual(EreConnection connection, Uri uri, File file) { return connection.Download(uri, file); }
    }

    internal static class WishList
    {
        internal static void InvokeVirtual(EreDownloadMonitor monitor, EventHandler<ErrorEventArgs> handler) { monitor.Error += handler; }
    }

    internal static class StaticHolder102
    {
        internal static void InvokeVirtual(EreDownloadMonitor monitor, EventHandler handler) { monitor.Completed += handler; }
    }

    internal static class StaticHolder145
    {
        internal static void InvokeVirtual(EreDownloadMonitor monitor) { monitor.StartDownload(); }
    }

    internal static class MarshHolder
    {
        internal static void InvokeVirtual(SSDocumentEntry entry) { entry.Reload(); }
    }

    internal static class NotificationHub
    {
        internal static Exception InvokeVirtual(ErrorEventArgs e) { return e.Exception; }
    }

    internal static class Holder083
    {
        internal static void Invoke(InvokeDelegate code) { UiThread.Invoke(code); }
    }

    internal static class YarnHolder
    {
        internal static void InvokeVirtual(SSPdfWriter writer, EventHandler handler) { writer.Progress += handler; }
    }

    internal static class TreeNavigator
    {
        internal static void InvokeVirtual(SSPdfWriter writer, EventHandler handler) { writer.Stopped += handler; }
    }

    internal static class InstanceHolder0882
    {
        internal static void InvokeVirtual(SSPdfWriter writer, EventHandler handler) { writer.Complete += handler; }
    }

    internal static class SingletonHolder091
    {
        internal static SSBuildPdfLog InvokeVirtual(SSPdfWriter writer, SSDocumentIndex index, string outputFile, string importPdf, EdibSource source, bool demoMode)
        {
            return writer.WritePdf(index, outputFile, importPdf, source, demoMode);
        }
    }

    internal static class DefaultHolder094
    {
        internal static void Invoke(ref File folder, bool recursive) { folder.DeleteContents(recursive); }
    }

    internal static class SingletonHolder005
    {
        internal static void InvokeVirtual(SSPdfWriter writer) { writer.CancelWrite(); }
    }

    internal static class SingletonHolder40
    {
        internal static void Invoke(object monitor) { Monitor.PulseAll(monitor); }
    }

    internal static class SingletonHolder145
    {
        internal static Label Invoke() { return new Label(); }
    }

    internal static class FilterChain
    {
        internal static ProgressBar Invoke() { return new ProgressBar(); }
    }

    internal static class SingletonHolder108
    {
        internal static void InvokeVirtual(Control control, bool autoSize) { control.AutoSize = autoSize; }
        internal static void Invoke(Control control, bool autoSize) { control.AutoSize = autoSize; }
        internal static void Apply(Control control, bool autoSize) { control.AutoSize = autoSize; }
    }

    internal static class Holder078
    {
        internal static void InvokeVirtual(ProgressBar bar, int maximum) { bar.Maximum = maximum; }
    }

    internal static class Holder117
    {
        internal static void InvokeVirtual(ProgressBar bar, int value) { bar.Value = value; }
    }

    internal static class SingletonHolder046
    {
        internal static double Invoke(double value) { return Math.Round(value); }
    }

    internal static class ConfigLoader
    {
        internal static void Invoke(Form form, FormClosedEventHandler handler) { form.FormClosed += handler; }
    }

    internal static class NexusHolder
    {
        internal static void Invoke(Control control) { control.PerformLayout(); }
    }

    internal static class DefaultHolder039
    {
        internal static DialogResult Invoke(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
    }

    internal static class PageLayout
    {
        internal static int InvokeVirtual(SSPdfWriter writer) { return writer.OverallImageIndex; }
    }

    internal static class WispHolder
    {
        internal static int InvokeVirtual(SSPdfWriter writer) { return writer.TotalImageCount; }
    }

    internal static class ProtectedInstanceHolder71
    {
        internal static int InvokeVirtual(SSPdfWriter writer) { return writer.TotalImageCount; }
    }

    internal static class UrsaHolder
    {
        internal static string Invoke() { return Environment.MachineName; }
    }

    internal static class InstanceHolder54
    {
        internal static string Invoke(string format, object arg0, object arg1, object arg2) { return string.Format(format, arg0, arg1, arg2); }
    }
}
