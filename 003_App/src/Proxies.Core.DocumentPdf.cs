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
    internal static class EreConnectionAddReference
    {
        internal static void InvokeVirtual(EreConnection connection) { connection.AddReference(); }
    }

    internal static class EreConnectionRemoveReference
    {
        internal static void InvokeVirtual(EreConnection connection) { connection.RemoveReference(); }
    }

    internal static class FenrorixServicesRedeemVoucher
    {
        internal static Task<bool> InvokeVirtual(FenrorixServices services, string claimantName, Ssn ssn) { return services.RedeemVoucher(claimantName, ssn); }
    }

    internal static class NullableSsnValue
    {
        internal static Ssn Invoke(ref Ssn? ssn) { return ssn.Value; }
    }

    internal static class NewTaskOfBool
    {
        internal static Task<bool> Invoke(string name, bool cancelable, object owner) { return new Task<bool>(name, cancelable, owner); }
    }

    internal static class TaskSetResult
    {
        internal static void InvokeVirtual(Task<bool> task, bool result) { task.SetResult(result); }
    }

    internal static class TaskDone
    {
        internal static void InvokeVirtual(Task<bool> task) { task.Done(); }
    }

    internal static class TaskOnCompleted
    {
        internal static void InvokeVirtual(Task<bool> task, Callback<bool> callback) { task.OnCompleted(callback); }
    }

    internal static class TaskFailed
    {
        internal static bool InvokeVirtual(Task<bool> task) { return task.Failed; }
    }

    internal static class TaskCancelled
    {
        internal static bool InvokeVirtual(Task<bool> task) { return task.Cancelled; }
    }

    internal static class TaskException
    {
        internal static Exception InvokeVirtual(Task<bool> task) { return task.Exception; }
    }

    internal static class ExceptionMessage
    {
        internal static string InvokeVirtual(Exception error) { return error.Message; }
        internal static string Invoke(Exception error) { return error.Message; }
        internal static string Call(Exception error) { return error.Message; }
    }

    internal static class NewSSPdfWriter
    {
        internal static SSPdfWriter Invoke() { return new SSPdfWriter(); }
    }

    internal static class NewUniqueTempFolder
    {
        internal static File Invoke() { return new File(User.TempFolder, Guid.NewGuid().ToString("N")); }
    }

    internal static class NewDirectoryEdibSource
    {
        internal static EdibSource Invoke(string folder, bool isDrive) { return new DirectoryEdibSource(folder, isDrive); }
    }

    internal static class SSDocumentIndexCount
    {
        internal static int InvokeVirtual(SSDocumentIndex index) { return index.Count; }
    }

    internal static class NewSSDocumentIndex
    {
        internal static SSDocumentIndex Invoke(string name) { return new SSDocumentIndex(name); }
    }

    internal static class SetSSDocumentIndexSsn
    {
        internal static void InvokeVirtual(SSDocumentIndex index, Ssn? ssn) { index.Ssn = ssn; }
    }

    internal static class SSDocumentIndexClaimant
    {
        internal static string InvokeVirtual(SSDocumentIndex index) { return index.Claimant; }
    }

    internal static class SetSSDocumentIndexClaimant
    {
        internal static void InvokeVirtual(SSDocumentIndex index, string claimant) { index.Claimant = claimant; }
    }

    internal static class SetSSDocumentIndexIsBatch
    {
        internal static void InvokeVirtual(SSDocumentIndex index, bool isBatch) { index.IsBatch = isBatch; }
    }

    internal static class SetSSDocumentIndexSource
    {
        internal static void InvokeVirtual(SSDocumentIndex index, EdibSource source) { index.Source = source; }
    }

    internal static class SSDocumentIndexOffice
    {
        internal static string InvokeVirtual(SSDocumentIndex index) { return index.Office; }
    }

    internal static class SetSSDocumentIndexOffice
    {
        internal static void InvokeVirtual(SSDocumentIndex index, string office) { index.Office = office; }
    }

    internal static class SSDocumentIndexClaimType
    {
        internal static string InvokeVirtual(SSDocumentIndex index) { return index.ClaimType; }
    }

    internal static class SetSSDocumentIndexClaimType
    {
        internal static void InvokeVirtual(SSDocumentIndex index, string claimType) { index.ClaimType = claimType; }
    }

    internal static class SSDocumentIndexCaseNumber
    {
        internal static string InvokeVirtual(SSDocumentIndex index) { return index.CaseNumber; }
    }

    internal static class SetSSDocumentIndexCaseNumber
    {
        internal static void InvokeVirtual(SSDocumentIndex index, string caseNumber) { index.CaseNumber = caseNumber; }
    }

    internal static class SSDocumentIndexCreated
    {
        internal static DateTime InvokeVirtual(SSDocumentIndex index) { return index.Created; }
    }

    internal static class SetSSDocumentIndexCreated
    {
        internal static void InvokeVirtual(SSDocumentIndex index, DateTime created) { index.Created = created; }
    }

    internal static class LoggerInfo
    {
        internal static void InvokeVirtual(Logger logger, string format, object[] args) { logger.Info(format, args); }
    }

    internal static class NewListOfSSDocumentEntryUriPair
    {
        internal static List<Pair<SSDocumentEntry, Uri>> Invoke() { return new List<Pair<SSDocumentEntry, Uri>>(); }
    }

    internal static class ListOfSSDocumentSectionGetEnumerator
    {
        internal static List<SSDocumentSection>.Enumerator InvokeVirtual(List<SSDocumentSection> sections) { return sections.GetEnumerator(); }
    }

    internal static class ListOfSSDocumentSectionEnumeratorMoveNext
    {
        internal static bool Invoke(ref List<SSDocumentSection>.Enumerator sections) { return sections.MoveNext(); }
    }

    internal static class ListOfSSDocumentSectionEnumeratorCurrent
    {
        internal static SSDocumentSection Invoke(ref List<SSDocumentSection>.Enumerator sections) { return sections.Current; }
    }

    internal static class NewSSDocumentSection
    {
        internal static SSDocumentSection Invoke(string title, string[] headerFields) { return new SSDocumentSection(title, headerFields); }
    }

    internal static class SSDocumentSectionHeaderFields
    {
        internal static PropertyCollection<string> InvokeVirtual(SSDocumentSection section) { return section.HeaderFields; }
    }

    internal static class CloneFields
    {
        internal static string[] InvokeVirtual(PropertyCollection<string> fields) { return fields.Clone(); }
        internal static string[] InvokeVirtual(SSDocumentEntry.FieldsCollection fields) { return fields.Clone(); }
    }

    internal static class ListOfSSDocumentEntryGetEnumerator
    {
        internal static List<SSDocumentEntry>.Enumerator InvokeVirtual(List<SSDocumentEntry> entries) { return entries.GetEnumerator(); }
    }

    internal static class ListOfSSDocumentEntryEnumeratorMoveNext
    {
        internal static bool Invoke(ref List<SSDocumentEntry>.Enumerator entries) { return entries.MoveNext(); }
    }

    internal static class ListOfSSDocumentEntryEnumeratorCurrent
    {
        internal static SSDocumentEntry Invoke(ref List<SSDocumentEntry>.Enumerator entries) { return entries.Current; }
    }

    internal static class HashSetOfObjectContains
    {
        internal static bool InvokeVirtual(HashSet<object> set, SSDocumentEntry entry) { return set.Contains(entry); }
    }

    internal static class NewUri
    {
        internal static Uri Invoke(string uri) { return new Uri(uri); }
    }

    internal static class SSDocumentEntryLocation
    {
        internal static string InvokeVirtual(SSDocumentEntry entry) { return entry.Location; }
        internal static string Invoke(SSDocumentEntry entry) { return entry.Location; }
    }

    internal static class NewSSDocumentEntry
    {
        internal static SSDocumentEntry Invoke(SSDocumentSection section, string title, string[] items, string location, EdibSource source, bool loadPageCount)
        {
            return new SSDocumentEntry(section, title, items, location, source, loadPageCount);
        }
    }

    internal static class ListOfSSDocumentEntryUriPairAdd
    {
        internal static void InvokeVirtual(List<Pair<SSDocumentEntry, Uri>> list, Pair<SSDocumentEntry, Uri> item) { list.Add(item); }
    }

    internal static class ListOfSSDocumentEntryAdd
    {
        internal static void InvokeVirtual(List<SSDocumentEntry> list, SSDocumentEntry entry) { list.Add(entry); }
    }

    internal static class ListOfSSDocumentEntryCount
    {
        internal static int InvokeVirtual(List<SSDocumentEntry> list) { return list.Count; }
    }

    internal static class ListOfSSDocumentSectionAdd
    {
        internal static void InvokeVirtual(List<SSDocumentSection> list, SSDocumentSection section) { list.Add(section); }
    }

    internal static class ListOfSSDocumentEntryUriPairCount
    {
        internal static int InvokeVirtual(List<Pair<SSDocumentEntry, Uri>> list) { return list.Count; }
    }

    internal static class ListOfSSDocumentEntryUriPairItem
    {
        internal static Pair<SSDocumentEntry, Uri> InvokeVirtual(List<Pair<SSDocumentEntry, Uri>> list, int index) { return list[index]; }
    }

    /// <summary>
    /// The proxy named EreConnectionDownload: EreConnection.Download (not the Windows Forms EreConnectionDownload).
    /// </summary>
    internal static class EreConnectionDownload
    {
        internal static EreDownloadMonitor InvokeVirtual(EreConnection connection, Uri uri, File file) { return connection.Download(uri, file); }
    }

    internal static class AddEreDownloadMonitorErrorHandler
    {
        internal static void InvokeVirtual(EreDownloadMonitor monitor, EventHandler<ErrorEventArgs> handler) { monitor.Error += handler; }
    }

    internal static class AddEreDownloadMonitorCompletedHandler
    {
        internal static void InvokeVirtual(EreDownloadMonitor monitor, EventHandler handler) { monitor.Completed += handler; }
    }

    internal static class EreDownloadMonitorStartDownload
    {
        internal static void InvokeVirtual(EreDownloadMonitor monitor) { monitor.StartDownload(); }
    }

    internal static class SSDocumentEntryReload
    {
        internal static void InvokeVirtual(SSDocumentEntry entry) { entry.Reload(); }
    }

    internal static class ErrorEventArgsException
    {
        internal static Exception InvokeVirtual(ErrorEventArgs e) { return e.Exception; }
    }

    internal static class AddSSPdfWriterProgressHandler
    {
        internal static void InvokeVirtual(SSPdfWriter writer, EventHandler handler) { writer.Progress += handler; }
    }

    internal static class AddSSPdfWriterStoppedHandler
    {
        internal static void InvokeVirtual(SSPdfWriter writer, EventHandler handler) { writer.Stopped += handler; }
    }

    internal static class AddSSPdfWriterCompleteHandler
    {
        internal static void InvokeVirtual(SSPdfWriter writer, EventHandler handler) { writer.Complete += handler; }
    }

    internal static class SSPdfWriterWritePdf
    {
        internal static SSBuildPdfLog InvokeVirtual(SSPdfWriter writer, SSDocumentIndex index, string outputFile, string importPdf, EdibSource source, bool demoMode)
        {
            return writer.WritePdf(index, outputFile, importPdf, source, demoMode);
        }
    }

    internal static class FileDeleteContents
    {
        internal static void Invoke(ref File folder, bool recursive) { folder.DeleteContents(recursive); }
    }

    internal static class SSPdfWriterCancelWrite
    {
        internal static void InvokeVirtual(SSPdfWriter writer) { writer.CancelWrite(); }
    }

    internal static class MonitorPulseAll
    {
        internal static void Invoke(object monitor) { Monitor.PulseAll(monitor); }
    }

    internal static class NewLabel
    {
        internal static Label Invoke() { return new Label(); }
    }

    internal static class NewProgressBar
    {
        internal static ProgressBar Invoke() { return new ProgressBar(); }
    }

    internal static class SetControlAutoSize
    {
        internal static void InvokeVirtual(Control control, bool autoSize) { control.AutoSize = autoSize; }
        internal static void Invoke(Control control, bool autoSize) { control.AutoSize = autoSize; }
        internal static void Apply(Control control, bool autoSize) { control.AutoSize = autoSize; }
    }

    internal static class SetProgressBarMaximum
    {
        internal static void InvokeVirtual(ProgressBar bar, int maximum) { bar.Maximum = maximum; }
    }

    internal static class SetProgressBarValue
    {
        internal static void InvokeVirtual(ProgressBar bar, int value) { bar.Value = value; }
    }

    internal static class MathRound
    {
        internal static double Invoke(double value) { return Math.Round(value); }
    }

    internal static class AddFormFormClosedHandler
    {
        internal static void Invoke(Form form, FormClosedEventHandler handler) { form.FormClosed += handler; }
    }

    internal static class ControlPerformLayout
    {
        internal static void Invoke(Control control) { control.PerformLayout(); }
    }

    internal static class MessageBoxShowWithOwnerAndCaption
    {
        internal static DialogResult Invoke(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
    }

    internal static class SSPdfWriterOverallImageIndex
    {
        internal static int InvokeVirtual(SSPdfWriter writer) { return writer.OverallImageIndex; }
    }

    internal static class SSPdfWriterTotalImageCount
    {
        internal static int InvokeVirtual(SSPdfWriter writer) { return writer.TotalImageCount; }
    }

    internal static class EnvironmentMachineName
    {
        internal static string Invoke() { return Environment.MachineName; }
    }

    internal static class StringFormatThreeArguments
    {
        internal static string Invoke(string format, object arg0, object arg1, object arg2) { return string.Format(format, arg0, arg1, arg2); }
    }
}
