using System;
using System.Text;
using System.Windows.Forms;
using Fenrorix;
using Fenrorix.Ui;
using File = Fenrorix.IO.File;

namespace App
{
    /// <summary>
    /// The worker half of SubmissionForm: runs through the listed packets and finishes each one.
    /// </summary>
    public partial class SubmissionForm
    {
        /// <summary>
        /// Builds each packet in its own work folder under the temp folder, one after the other,
        /// until all are done or the user cancels.
        /// </summary>
        private void ProcessFiles()
        {
            for (mInEntryNo = 0; mInEntryNo < mIn.Count && !cancelled; mInEntryNo++)
            {
                FileEntry entry = mIn[mInEntryNo];
                UpdateProgress();
                File workFolder = new File(User.TempFolder, Guid.NewGuid().ToString("N"));
                try
                {
                    workFolder.MkDirs();
                    BuildSubmission(entry, workFolder);
                }
                catch (Exception ex)
                {
                    Common.Logger.Error(ex, true);
                    SetItemStatus(entry, ex.Message);
                    WriteLog(entry.SourceFile, ex.Message);
                }
            }
            done = true;
            UpdateProgress();
            UiThread.Invoke(new InvokeDelegate(CloseIfRequested));
        }

        /// <summary>
        /// The packet's PDF is written: the download log is kept, the source is replaced by the
        /// completed PDF once the user agrees, and the result is reported.
        /// </summary>
        private void OnSubmissionCompleted(FileEntry entry, File currentFile, File outputPdf, SSDocumentIndex index, bool showWarnings, StringBuilder downloadLog)
        {
            WriteLog(currentFile, downloadLog.ToString());
            bool isError = ssBuildPdfWriter.ErrorCount > 0;
            bool replace = false;
            UiThread.Invoke(new InvokeDelegate(delegate { replace = !isError && ConfirmOverwrite(currentFile); }));
            if (replace)
                System.IO.File.Copy(outputPdf.FullName, currentFile.FullName, true);
            ReportResult(entry, isError, currentFile, index, showWarnings);
        }
    }
}
