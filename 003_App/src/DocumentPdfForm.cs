/*
 * Runs a modal progress dialog that copies a document index, downloads its entries into a
 * temporary folder and writes them into one PDF file. On load, StartPreparation runs on a new
 * thread and produces a Task<bool>: a voucher redemption through the services in one mode, or a
 * task completed at once in the other. The task's completion callback in TaskCallbackState either
 * reports failure or cancellation on the UI thread, or starts BuildDocument on another thread.
 * BuildDocument downloads the entries and then hands the copied index to the PDF writer, whose
 * events return to the UI thread through UiThreadInvoke. The cancelled flag and the pdfWriter
 * field are shared between the UI thread and the worker.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Fenrorix;
using Fenrorix.Event;
using Fenrorix.IO;
using Fenrorix.SocialSecurity;
using Fenrorix.Ui;
using Fenrorix.Util;
using Logger = Fenrorix.IO.Logger;

#endregion

namespace App
{
  internal class DocumentPdfForm : Form
  {
    /// <summary>
    /// Passed by full name to the PDF writer, opened with the shell after success, and recorded in
    /// the submitted download request.
    /// </summary>
    private File outputFile;

    /// <summary>
    /// A reference is taken on this connection in the constructor and released in OnFormClosed;
    /// every entry download goes through it.
    /// </summary>
    private EreConnection connection;

    private SSDocumentIndex documentIndex;

    /// <summary>
    /// Written by OnCancelClick on the UI thread while holding the lock on this form; the worker
    /// thread in BuildDocument reads it both inside and outside that lock.
    /// </summary>
    private bool cancelled;

    private bool onlineMode;

    /// <summary>
    /// For each entry, membership in this set decides whether the entry is skipped or copied into
    /// the new index.
    /// </summary>
    private HashSet<object> filteredEntries;

    /// <summary>
    /// Stays null until BuildDocument creates the writer on the worker thread, so a cancel click
    /// that comes earlier must tolerate null.
    /// </summary>
    private SSPdfWriter pdfWriter;

    private bool secondaryMode;

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.Label messageLabel;

    private System.Windows.Forms.Label progressLabel;

    private System.Windows.Forms.ProgressBar progressBar;

    private System.Windows.Forms.Button cancelButton;

    /// <summary>
    /// Adds a reference to the connection before the controls are built; the matching release
    /// happens when the form closes.
    /// </summary>
    public DocumentPdfForm(File outputFile, SSDocumentIndex documentIndex, EreConnection connection, bool onlineMode, HashSet<object> filteredEntries, bool secondaryMode)
    {
      cancelled = IntConstants.GetConstant(1440) != 0;
      pdfWriter = null;
      components = null;
      this.outputFile = outputFile;
      this.connection = connection;
      this.documentIndex = documentIndex;
      this.onlineMode = onlineMode;
      this.filteredEntries = filteredEntries;
      this.secondaryMode = secondaryMode;
      EreConnectionAddReference.InvokeVirtual(this.connection);
      InitializeComponent();
    }

    /// <summary>
    /// Starts StartPreparation on a separate named thread, so the service call it may make does not
    /// run on the UI thread.
    /// </summary>
    private void OnFormLoad(object sender, EventArgs e)
    {
      SetFormIcon.Invoke(this, ResourcesApplicationIcon.Invoke());
      UtilStartThread.Invoke(StringResources.GetString(3492), StartPreparation);
    }

    /// <summary>
    /// The state object carries the task and this form into the completion callback. Both branches
    /// end with the same OnCompleted registration, so the results are handled in one place.
    /// </summary>
    private void StartPreparation()
    {
      TaskCallbackState state = new TaskCallbackState();
      state.owner = this;
      // The outcome of comparing online mode with a constant decides whether the voucher is
      // redeemed with the index name and its SSN value.
      if ((onlineMode ? 1 : 0) == IntConstants.GetConstant(1168))
      {
        FenrorixServices services = Program.Services;
        string documentName = SSDocumentIndexName.InvokeVirtual(documentIndex);
        Ssn? ssn = SSDocumentIndexSsn.InvokeVirtual(documentIndex);
        state.task = FenrorixServicesRedeemVoucher.InvokeVirtual(services, documentName, NullableSsnValue.Invoke(ref ssn));
      }
      else
      {
        // The other branch creates a task, sets its result and marks it done immediately, without
        // making any service call.
        state.task = NewTaskOfBool.Invoke(StringResources.GetString(3561), IntConstants.GetConstant(1172) != 0, null);
        TaskSetResult.InvokeVirtual(state.task, IntConstants.GetConstant(1176) != 0);
        TaskDone.InvokeVirtual(state.task);
      }
      TaskOnCompleted.InvokeVirtual(state.task, new Callback<bool>(state.OnTaskCompleted));
    }

    /// <summary>
    /// Runs on the worker thread. It builds a parallel index whose entries point at local files,
    /// downloads each file, and then writes the PDF from that index.
    /// </summary>
    private void BuildDocument()
    {
      pdfWriter = NewSSPdfWriter.Invoke();
      // The folder is deleted and recreated before use so that no earlier files remain. The
      // finally block at the end clears its contents on every exit path.
      File workFolder = NewUniqueTempFolder.Invoke();
      EdibSource source = NewDirectoryEdibSource.Invoke(FileFullName.Invoke(ref workFolder), IntConstants.GetConstant(1180) != 0);
      int entryCount = SSDocumentIndexCount.InvokeVirtual(documentIndex);
      int fileCounter = IntConstants.GetConstant(1184);
      FileDelete.Invoke(ref workFolder);
      FileMkDirs.Invoke(ref workFolder);
      SSDocumentIndex targetIndex;
      // The new index copies name, SSN, claimant, batch flag, office, claim type, case number and
      // creation time from the original. Its source is the local directory, not the original
      // source, so the writer reads the downloaded files.
      SSDocumentIndex newIndex = NewSSDocumentIndex.Invoke(SSDocumentIndexName.InvokeVirtual(documentIndex));
      SetSSDocumentIndexSsn.InvokeVirtual(newIndex, SSDocumentIndexSsn.InvokeVirtual(documentIndex));
      SetSSDocumentIndexClaimant.InvokeVirtual(newIndex, SSDocumentIndexClaimant.InvokeVirtual(documentIndex));
      SetSSDocumentIndexIsBatch.InvokeVirtual(newIndex, SSDocumentIndexIsBatch.InvokeVirtual(documentIndex));
      SetSSDocumentIndexSource.InvokeVirtual(newIndex, source);
      SetSSDocumentIndexOffice.InvokeVirtual(newIndex, SSDocumentIndexOffice.InvokeVirtual(documentIndex));
      SetSSDocumentIndexClaimType.InvokeVirtual(newIndex, SSDocumentIndexClaimType.InvokeVirtual(documentIndex));
      SetSSDocumentIndexCaseNumber.InvokeVirtual(newIndex, SSDocumentIndexCaseNumber.InvokeVirtual(documentIndex));
      SetSSDocumentIndexCreated.InvokeVirtual(newIndex, SSDocumentIndexCreated.InvokeVirtual(documentIndex));
      targetIndex = newIndex;
      try
      {
        try
        {
          Logger logger = Fenrorix.Common.Logger;
          string format = StringResources.GetString(3600);
          object[] args = new object[IntConstants.GetConstant(1188)];
          args[IntConstants.GetConstant(1192)] = SSDocumentIndexName.InvokeVirtual(documentIndex);
          LoggerInfo.InvokeVirtual(logger, format, args);
          List<Pair<SSDocumentEntry, Uri>> downloads = NewListOfSSDocumentEntryUriPair.Invoke();
          List<SSDocumentSection>.Enumerator sections = ListOfSSDocumentSectionGetEnumerator.InvokeVirtual(SSDocumentIndexSections.InvokeVirtual(documentIndex));
          try
          {
            while (ListOfSSDocumentSectionEnumeratorMoveNext.Invoke(ref sections))
            {
              SSDocumentSection section = ListOfSSDocumentSectionEnumeratorCurrent.Invoke(ref sections);
              // Each source section becomes a new section with the same title and cloned header
              // fields. Its entries are filled in only by the inner loop below.
              SSDocumentSection targetSection = NewSSDocumentSection.Invoke(SSDocumentSectionTitle.InvokeVirtual(section), CloneFields.InvokeVirtual(SSDocumentSectionHeaderFields.InvokeVirtual(section)));
              List<SSDocumentEntry>.Enumerator entries = ListOfSSDocumentEntryGetEnumerator.InvokeVirtual(SSDocumentSectionEntries.InvokeVirtual(section));
              try
              {
                while (ListOfSSDocumentEntryEnumeratorMoveNext.Invoke(ref entries))
                {
                  SSDocumentEntry entry = ListOfSSDocumentEntryEnumeratorCurrent.Invoke(ref entries);
                  if ((HashSetOfObjectContains.InvokeVirtual(filteredEntries, entry) ? 1 : 0) == IntConstants.GetConstant(1196))
                  {
                    continue;
                  }
                  File entryFile = default(File);
                  File folder = workFolder;
                  string namePattern = StringResources.GetString(3719);
                  // counter keeps the value from before the step, so the current entry's file name
                  // uses the old value and the next entry uses the new one.
                  int counter = fileCounter;
                  fileCounter = counter + IntConstants.GetConstant(1200);
                  NewFile.Invoke(ref entryFile, folder, StringFormatOneArgument.Invoke(namePattern, (object)counter));
                  Uri entryUri = NewUri.Invoke(SSDocumentEntryLocation.InvokeVirtual(entry));
                  // The copy points at the local file name within the directory source. The pair
                  // added next keeps the entry's original location as the URI to download from.
                  SSDocumentEntry targetEntry = NewSSDocumentEntry.Invoke(targetSection, SSDocumentEntryTitle.InvokeVirtual(entry), CloneFields.InvokeVirtual(SSDocumentEntryFields.InvokeVirtual(entry)), FileName.Invoke(ref entryFile), source, IntConstants.GetConstant(1204) != 0);
                  ListOfSSDocumentEntryUriPairAdd.InvokeVirtual(downloads, new Pair<SSDocumentEntry, Uri>(targetEntry, entryUri));
                  ListOfSSDocumentEntryAdd.InvokeVirtual(SSDocumentSectionEntries.InvokeVirtual(targetSection), targetEntry);
                }
              }
              finally
              {
                entries.Dispose();
              }
              // A copied section goes into the target index only when its copied entry count
              // exceeds a constant threshold.
              if (ListOfSSDocumentEntryCount.InvokeVirtual(SSDocumentSectionEntries.InvokeVirtual(targetSection)) > IntConstants.GetConstant(1208))
                ListOfSSDocumentSectionAdd.InvokeVirtual(SSDocumentIndexSections.InvokeVirtual(targetIndex), targetSection);
            }
          }
          finally
          {
            sections.Dispose();
          }
          int next;
          // The loop continues while index is below the number of pending downloads and the
          // cancelled flag matches a constant. next is assigned at the end of the body.
          for (int index = IntConstants.GetConstant(1212); (index >= ListOfSSDocumentEntryUriPairCount.InvokeVirtual(downloads) ? IntConstants.GetConstant(1228) : ((cancelled ? 1 : 0) == IntConstants.GetConstant(1224) ? 1 : 0)) != 0; index = next)
          {
            EntryErrorHandler handler = new EntryErrorHandler();
            Pair<SSDocumentEntry, Uri> download = ListOfSSDocumentEntryUriPairItem.InvokeVirtual(downloads, index);
            handler.entry = download.first;
            Uri uri = download.second;
            File downloadFile = default(File);
            // The download target is named by the copied entry's location, which is the local file
            // name set when the entry was copied. The directory source therefore finds the file
            // where it expects it.
            NewFile.Invoke(ref downloadFile, workFolder, SSDocumentEntryLocation.InvokeVirtual(handler.entry));
            // Progress is reported before the cancel check, so the label names the entry that is
            // about to be fetched.
            ReportProgress(SSDocumentEntryTitle.InvokeVirtual(handler.entry), index, ListOfSSDocumentEntryUriPairCount.InvokeVirtual(downloads));
            // The flag is read under the same lock that OnCancelClick holds when it sets the flag.
            // A cancel is seen here before the next download starts.
            lock (this)
            {
              if (cancelled)
                break;
            }
            EreDownloadMonitor monitor = EreConnectionDownload.InvokeVirtual(connection, uri, downloadFile);
            // The logging handlers are attached before StartDownload, so an error or completion
            // for this entry is logged against this entry's location.
            AddEreDownloadMonitorErrorHandler.InvokeVirtual(monitor, handler.LogEntryError);
            AddEreDownloadMonitorCompletedHandler.InvokeVirtual(monitor, handler.LogEntryCompleted);
            EreDownloadMonitorStartDownload.InvokeVirtual(monitor);
            SSDocumentEntryReload.InvokeVirtual(handler.entry);
            next = index + IntConstants.GetConstant(1220);
          }
          // A cancelled run shows the stopped message on the UI thread and returns without writing
          // anything. The outer finally still clears the work folder.
          if (cancelled)
          {
            UiThreadInvoke.Invoke(ShowStoppedMessage);
            return;
          }
          // The handlers are registered before WritePdf so that no progress, stop or completion
          // event is lost.
          AddSSPdfWriterProgressHandler.InvokeVirtual(pdfWriter, OnPdfProgress);
          AddSSPdfWriterStoppedHandler.InvokeVirtual(pdfWriter, OnPdfAborted);
          AddSSPdfWriterCompleteHandler.InvokeVirtual(pdfWriter, OnPdfCompleted);
          SSBuildPdfLog buildLog = SSPdfWriterWritePdf.InvokeVirtual(pdfWriter, targetIndex, FileFullName.Invoke(ref outputFile), null, source, onlineMode);
        }
        catch (Exception ex)
        {
          LoggerError.InvokeVirtual(Fenrorix.Common.Logger, ex, IntConstants.GetConstant(1232) != 0);
          MessageBoxShowWithOwner.Invoke(this, StringResources.GetString(3734));
        }
      }
      finally
      {
        FileDeleteContents.Invoke(ref workFolder, IntConstants.GetConstant(1236) != 0);
      }
    }

    /// <summary>
    /// Copies the values into a fresh ProgressUpdate, so the closure that runs later on the UI
    /// thread sees this call's values and not shared fields.
    /// </summary>
    private void ReportProgress(string label, int current, int total)
    {
      ProgressUpdate update = new ProgressUpdate();
      update.owner = this;
      update.current = current;
      update.total = total;
      update.label = label;
      UiThreadInvoke.Invoke(update.UpdateProgressLabel);
    }

    private void ReportPercent(int current, int total)
    {
      PercentUpdate update = new PercentUpdate();
      update.owner = this;
      update.current = current;
      update.total = total;
      UiThreadInvoke.Invoke(update.UpdatePercentLabel);
    }

    /// <summary>
    /// Disables the button, then sets the flag and calls PulseAll under the lock to wake any thread
    /// waiting on this form's monitor. The writer is copied into a local first, so the null check
    /// and the cancel call use the same reference.
    /// </summary>
    private void OnCancelClick(object sender, EventArgs e)
    {
      SetControlEnabled.InvokeVirtual(cancelButton, IntConstants.GetConstant(1240) != 0);
      lock (this)
      {
        cancelled = IntConstants.GetConstant(1248) != 0;
        MonitorPulseAll.Invoke(this);
      }
      SSPdfWriter writer = pdfWriter;
      if (writer != null)
        SSPdfWriterCancelWrite.InvokeVirtual(writer);
    }

    /// <summary>
    /// Releases the connection reference that the constructor took.
    /// </summary>
    private void OnFormClosed(object sender, FormClosedEventArgs e)
    {
      EreConnectionRemoveReference.InvokeVirtual(connection);
    }

    /// <summary>
    /// components is disposed only when disposing is true and components is not null; otherwise the
    /// condition falls through to a constant.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if ((disposing ? components != null ? 1 : 0 : IntConstants.GetConstant(1252)) != 0)
      {
        IDisposableDispose.InvokeVirtual(components);
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out two labels, a progress bar and a cancel button. The button becomes the
    /// form's CancelButton and is wired to OnCancelClick. The Load and FormClosed handlers are
    /// attached here as well.
    /// </summary>
    private void InitializeComponent()
    {
      messageLabel = NewLabel.Invoke();
      progressLabel = NewLabel.Invoke();
      progressBar = NewProgressBar.Invoke();
      cancelButton = NewButton.Invoke();
      ControlSuspendLayout.Invoke(this);
      SetControlAutoSize.InvokeVirtual(messageLabel, IntConstants.GetConstant(1256) != 0);
      SetControlLocation.InvokeVirtual(messageLabel, new System.Drawing.Point(IntConstants.GetConstant(1260), IntConstants.GetConstant(1264)));
      SetControlName.InvokeVirtual(messageLabel, StringResources.GetString(2162));
      SetControlSize.InvokeVirtual(messageLabel, new System.Drawing.Size(IntConstants.GetConstant(1268), IntConstants.GetConstant(1272)));
      SetControlTabIndex.InvokeVirtual(messageLabel, IntConstants.GetConstant(1276));
      SetControlText.InvokeVirtual(messageLabel, StringResources.GetString(3932));
      SetControlAutoSize.InvokeVirtual(progressLabel, IntConstants.GetConstant(1280) != 0);
      SetControlLocation.InvokeVirtual(progressLabel, new System.Drawing.Point(IntConstants.GetConstant(1284), IntConstants.GetConstant(1288)));
      SetControlName.InvokeVirtual(progressLabel, StringResources.GetString(4037));
      SetControlSize.InvokeVirtual(progressLabel, new System.Drawing.Size(IntConstants.GetConstant(1292), IntConstants.GetConstant(1296)));
      SetControlTabIndex.InvokeVirtual(progressLabel, IntConstants.GetConstant(1300));
      SetControlText.InvokeVirtual(progressLabel, StringResources.GetString(4060));
      SetControlAnchor.InvokeVirtual(progressBar, (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(1304));
      SetControlLocation.InvokeVirtual(progressBar, new System.Drawing.Point(IntConstants.GetConstant(1308), IntConstants.GetConstant(1312)));
      SetProgressBarMaximum.InvokeVirtual(progressBar, IntConstants.GetConstant(1316));
      SetControlName.InvokeVirtual(progressBar, StringResources.GetString(4097));
      SetControlSize.InvokeVirtual(progressBar, new System.Drawing.Size(IntConstants.GetConstant(1320), IntConstants.GetConstant(1324)));
      SetControlTabIndex.InvokeVirtual(progressBar, IntConstants.GetConstant(1328));
      SetControlAnchor.InvokeVirtual(cancelButton, (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(1332));
      SetButtonDialogResult.InvokeVirtual(cancelButton, (System.Windows.Forms.DialogResult)IntConstants.GetConstant(1336));
      SetControlLocation.InvokeVirtual(cancelButton, new System.Drawing.Point(IntConstants.GetConstant(1340), IntConstants.GetConstant(1344)));
      SetControlName.InvokeVirtual(cancelButton, StringResources.GetString(2589));
      SetControlSize.InvokeVirtual(cancelButton, new System.Drawing.Size(IntConstants.GetConstant(1348), IntConstants.GetConstant(1352)));
      SetControlTabIndex.InvokeVirtual(cancelButton, IntConstants.GetConstant(1356));
      SetControlText.InvokeVirtual(cancelButton, StringResources.GetString(2614));
      SetButtonBaseUseVisualStyleBackColor.InvokeVirtual(cancelButton, IntConstants.GetConstant(1360) != 0);
      AddControlClickHandler.InvokeVirtual(cancelButton, OnCancelClick);
      SetContainerControlAutoScaleDimensions.Invoke(this, new System.Drawing.SizeF(IntConstants.GetSingle(1364), IntConstants.GetSingle(1368)));
      SetContainerControlAutoScaleMode.Invoke(this, (System.Windows.Forms.AutoScaleMode)IntConstants.GetConstant(1372));
      SetFormCancelButton.Invoke(this, cancelButton);
      SetFormClientSize.Invoke(this, new System.Drawing.Size(IntConstants.GetConstant(1376), IntConstants.GetConstant(1380)));
      ControlCollectionAdd.InvokeVirtual(ControlControls.Invoke(this), cancelButton);
      ControlCollectionAdd.InvokeVirtual(ControlControls.Invoke(this), progressBar);
      ControlCollectionAdd.InvokeVirtual(ControlControls.Invoke(this), progressLabel);
      ControlCollectionAdd.InvokeVirtual(ControlControls.Invoke(this), messageLabel);
      SetFormMaximizeBox.Invoke(this, IntConstants.GetConstant(1384) != 0);
      SetFormMinimizeBox.Invoke(this, IntConstants.GetConstant(1388) != 0);
      SetControlName.Invoke(this, StringResources.GetString(4120));
      SetFormStartPosition.Invoke(this, (System.Windows.Forms.FormStartPosition)IntConstants.GetConstant(1392));
      SetControlText.InvokeVirtual(this, StringResources.GetString(4179));
      AddFormFormClosedHandler.Invoke(this, OnFormClosed);
      AddFormLoadHandler.Invoke(this, OnFormLoad);
      ControlResumeLayout.Invoke(this, IntConstants.GetConstant(1396) != 0);
      ControlPerformLayout.Invoke(this);
    }

    /// <summary>
    /// Runs on the UI thread. Setting DialogResult after the message closes the modal form.
    /// </summary>
    private void OnTaskCancelled()
    {
      MessageBoxShowWithOwner.Invoke(this, StringResources.GetString(4256));
      SetFormDialogResult.Invoke(this, (System.Windows.Forms.DialogResult)IntConstants.GetConstant(1400));
    }

    private void ShowStoppedMessage()
    {
      DialogResult answer = MessageBoxShowWithOwnerAndCaption.Invoke(this, StringResources.GetString(4478), StringResources.GetString(1597));
      SetFormDialogResult.Invoke(this, (System.Windows.Forms.DialogResult)IntConstants.GetConstant(1404));
    }

    /// <summary>
    /// Reports the writer's current image index against its total image count; ReportPercent passes
    /// them on to the UI thread.
    /// </summary>
    private void OnPdfProgress(object sender, EventArgs e)
    {
      ReportPercent(SSPdfWriterOverallImageIndex.InvokeVirtual(pdfWriter), SSPdfWriterTotalImageCount.InvokeVirtual(pdfWriter));
    }

    /// <summary>
    /// The writer raises this event off the UI thread, so the message is marshalled with
    /// UiThreadInvoke.
    /// </summary>
    private void OnPdfAborted(object sender, EventArgs e)
    {
      UiThreadInvoke.Invoke(ShowAbortedMessage);
    }

    private void ShowAbortedMessage()
    {
      DialogResult answer = MessageBoxShowWithOwnerAndCaption.Invoke(this, StringResources.GetString(4478), StringResources.GetString(1597));
      SetFormDialogResult.Invoke(this, (System.Windows.Forms.DialogResult)IntConstants.GetConstant(1408));
    }

    private void OnPdfCompleted(object sender, EventArgs e)
    {
      UiThreadInvoke.Invoke(ShowPdfCompleted);
    }

    /// <summary>
    /// Submits a download record with the SSN value, document name, current time, mode, output
    /// file, page count (the writer's total image count) and machine name. It then shows the page
    /// count and offers to open the file.
    /// </summary>
    private void ShowPdfCompleted()
    {
      ClientService client = ClientService.Instance;
      DialogResult result;
      Ssn? ssn = SSDocumentIndexSsn.InvokeVirtual(documentIndex);
      client.Submit(new DownloadRequest{PersonNumber = NullableSsnValue.Invoke(ref ssn), DocumentName = SSDocumentIndexName.InvokeVirtual(documentIndex), CreatedAt = DateTimeNow.Invoke(), OnlineMode = onlineMode, OutputFile = outputFile, Succeeded = IntConstants.GetConstant(1412) != 0, Tier = (Tier)IntConstants.GetConstant(1416), PageCount = SSPdfWriterTotalImageCount.InvokeVirtual(pdfWriter), ClientInfo = EnvironmentMachineName.Invoke()});
      DocumentPdfForm owner = this;
      string format = StringResources.GetString(4535);
      object pageCount = SSPdfWriterTotalImageCount.InvokeVirtual(pdfWriter);
      // The suffix is chosen by comparing the page count with a constant.
      string suffix = SSPdfWriterTotalImageCount.InvokeVirtual(pdfWriter) != IntConstants.GetConstant(1420) ? StringResources.GetString(4871) : StringResources.GetString(4884);
      result = MessageBoxShowWithCaptionButtonsAndIcon.Invoke(owner, StringFormatTwoArguments.Invoke(format, pageCount, suffix), StringResources.GetString(1597), (MessageBoxButtons)IntConstants.GetConstant(1424), (MessageBoxIcon)IntConstants.GetConstant(1428));
      // Only the button answer matching a constant opens the PDF with the shell. A failure to
      // start the process shows a message instead, and the form closes either way.
      if (result == (DialogResult)IntConstants.GetConstant(1432))
      {
        try
        {
          Process process = ProcessStartFileName.Invoke(FileFullName.Invoke(ref outputFile));
          ProcessDispose.InvokeVirtual(process);
        }
        catch
        {
          MessageBoxShowWithOwner.Invoke(this, StringResources.GetString(4895));
        }
      }
      SetFormDialogResult.Invoke(this, (System.Windows.Forms.DialogResult)IntConstants.GetConstant(1436));
    }

    /// <summary>
    /// Holds the pending task and the form together so the completion callback can reach both.
    /// </summary>
    private sealed class TaskCallbackState
    {
      public Task<bool> task;

      public DocumentPdfForm owner;

      public TaskCallbackState()
      {
      }

      /// <summary>
      /// Failure is checked before cancellation. Only a task that neither failed nor was cancelled
      /// starts BuildDocument, on a new named thread.
      /// </summary>
      internal void OnTaskCompleted(bool result)
      {
        if ((TaskFailed.InvokeVirtual(task) ? 1 : 0) == IntConstants.GetConstant(23920))
        {
          UiThreadInvoke.Invoke(ShowTaskError);
          return;
        }
        if ((TaskCancelled.InvokeVirtual(task) ? 1 : 0) == IntConstants.GetConstant(23924))
        {
          UiThreadInvoke.Invoke(owner.OnTaskCancelled);
          return;
        }
        UtilStartThread.Invoke(StringResources.GetString(70114), owner.BuildDocument);
      }

      /// <summary>
      /// A FenrorixServicesUserException shows its own message; any other exception shows a generic
      /// resource string. The dialog result is set in both cases.
      /// </summary>
      internal void ShowTaskError()
      {
        if (TaskException.InvokeVirtual(task) is FenrorixServicesUserException)
          MessageBoxShowWithOwner.Invoke(owner, ExceptionMessage.InvokeVirtual(TaskException.InvokeVirtual(task)));
        else
          MessageBoxShowWithOwner.Invoke(owner, StringResources.GetString(29151));
        SetFormDialogResult.Invoke(owner, (System.Windows.Forms.DialogResult)IntConstants.GetConstant(23928));
      }
    }

    /// <summary>
    /// A new instance is created for each download, so its handlers log that download's entry
    /// location.
    /// </summary>
    private sealed class EntryErrorHandler
    {
      public SSDocumentEntry entry;

      public EntryErrorHandler()
      {
      }

      internal void LogEntryError(object sender, ErrorEventArgs e)
      {
        Logger logger = Fenrorix.Common.Logger;
        string format = StringResources.GetString(70191);
        object[] args = new object[IntConstants.GetConstant(23932)];
        args[IntConstants.GetConstant(23936)] = SSDocumentEntryLocation.InvokeVirtual(entry);
        LoggerInfo.InvokeVirtual(logger, format, args);
        LoggerError.InvokeVirtual(Fenrorix.Common.Logger, ErrorEventArgsException.InvokeVirtual(e), IntConstants.GetConstant(23940) != 0);
      }

      internal void LogEntryCompleted(object sender, EventArgs e)
      {
        Logger logger = Fenrorix.Common.Logger;
        string format = StringResources.GetString(70270);
        object[] args = new object[IntConstants.GetConstant(23944)];
        args[IntConstants.GetConstant(23948)] = SSDocumentEntryLocation.InvokeVirtual(entry);
        LoggerInfo.InvokeVirtual(logger, format, args);
      }
    }

    private sealed class ProgressUpdate
    {
      public int current;

      public int total;

      public string label;

      public DocumentPdfForm owner;

      public ProgressUpdate()
      {
      }

      /// <summary>
      /// total is at least one here, because ReportProgress is called only inside the download loop
      /// while index is below the count. For example, current 2 and total 8 give a ratio of 0.25,
      /// and the bar value is that ratio times the scale, rounded.
      /// </summary>
      internal void UpdateProgressLabel()
      {
        double ratio = (double)current / (double)total;
        SetControlText.InvokeVirtual(owner.progressLabel, StringFormatThreeArguments.Invoke(StringResources.GetString(70357), label, (object)(current + IntConstants.GetConstant(23952)), (object)total));
        SetProgressBarValue.InvokeVirtual(owner.progressBar, (int)MathRound.Invoke(ratio * IntConstants.GetDouble(23956)));
      }
    }

    private sealed class PercentUpdate
    {
      public int current;

      public int total;

      public DocumentPdfForm owner;

      public PercentUpdate()
      {
      }

      /// <summary>
      /// Both the label and the bar are derived from the same ratio; for example, 30 of 120 images
      /// gives 0.25 before scaling. Because the division is floating-point, a zero total does not
      /// throw.
      /// </summary>
      internal void UpdatePercentLabel()
      {
        double ratio = (double)current / (double)total;
        SetControlText.InvokeVirtual(owner.progressLabel, StringFormatOneArgument.Invoke(StringResources.GetString(70418), (object)(ratio * IntConstants.GetDouble(23964))));
        SetProgressBarValue.InvokeVirtual(owner.progressBar, (int)MathRound.Invoke(ratio * IntConstants.GetDouble(23972)));
      }
    }
  }
}
