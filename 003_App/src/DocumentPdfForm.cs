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
    private File outputFile;

    private EreConnection connection;

    private SSDocumentIndex documentIndex;

    private bool cancelled;

    private bool onlineMode;

    private HashSet<object> filteredEntries;

    private SSPdfWriter pdfWriter;

    private bool secondaryMode;

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.Label messageLabel;

    private System.Windows.Forms.Label progressLabel;

    private System.Windows.Forms.ProgressBar progressBar;

    private System.Windows.Forms.Button cancelButton;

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
      // Run on the shared connection before the controls are built; OnFormClosed makes the paired
      // call on it when the dialog closes.
      Holder081.InvokeVirtual(this.connection);
      InitializeComponent();
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
      DefaultHolder111.Invoke(this, DeliveryWindow.Invoke());
      InstanceHolder068.Invoke(StringResources.GetString(3492), StartPreparation);
    }

    private void StartPreparation()
    {
      TaskCallbackState state = new TaskCallbackState();
      state.owner = this;
      // In the online branch the task comes from the services call for this person and document;
      // otherwise a local task is created and started at once.
      if ((onlineMode ? 1 : 0) == IntConstants.GetConstant(1168))
      {
        FenrorixServices services = Program.Services;
        string documentName = StaticHolder008.InvokeVirtual(documentIndex);
        Ssn? ssn = SingletonHolder70.InvokeVirtual(documentIndex);
        state.task = ProtectedInstanceHolder17.InvokeVirtual(services, documentName, InstanceHolder282.Invoke(ref ssn));
      }
      else
      {
        state.task = StaticHolder093.Invoke(StringResources.GetString(3561), IntConstants.GetConstant(1172) != 0, null);
        InstanceHolder034.InvokeVirtual(state.task, IntConstants.GetConstant(1176) != 0);
        InstanceHolder004.InvokeVirtual(state.task);
      }
      // Whatever branch made the task, completion is handled in one place, which decides between
      // error, cancel and build.
      InstanceHolder007.InvokeVirtual(state.task, new Callback<bool>(state.OnTaskCompleted));
    }

    private void BuildDocument()
    {
      pdfWriter = StaticHolder059.Invoke();
      File workFolder = LinkPreview.Invoke();
      EdibSource source = DefaultHolder027.Invoke(SubscriptionPlan.Invoke(ref workFolder), IntConstants.GetConstant(1180) != 0);
      int entryCount = SingletonHolder049.InvokeVirtual(documentIndex);
      int fileCounter = IntConstants.GetConstant(1184);
      Holder090.Invoke(ref workFolder);
      SingletonHolder1212.Invoke(ref workFolder);
      SSDocumentIndex targetIndex;
      // The new index copies the identifying fields of the original but starts without sections;
      // sections and entries are added below only for kept entries.
      SSDocumentIndex newIndex = SingletonHolder124.Invoke(StaticHolder008.InvokeVirtual(documentIndex));
      SingletonHolder022.InvokeVirtual(newIndex, SingletonHolder70.InvokeVirtual(documentIndex));
      BrambleHolder.InvokeVirtual(newIndex, RampartHolder.InvokeVirtual(documentIndex));
      StaticHolder068.InvokeVirtual(newIndex, HeronHolder.InvokeVirtual(documentIndex));
      InstanceHolder55.InvokeVirtual(newIndex, source);
      GridCursor.InvokeVirtual(newIndex, Holder001.InvokeVirtual(documentIndex));
      ProtectedInstanceHolder34.InvokeVirtual(newIndex, InstanceHolder067.InvokeVirtual(documentIndex));
      SingletonHolder13.InvokeVirtual(newIndex, SingletonHolder73.InvokeVirtual(documentIndex));
      SingletonHolder1092.InvokeVirtual(newIndex, LogBuffer.InvokeVirtual(documentIndex));
      targetIndex = newIndex;
      try
      {
        try
        {
          Logger logger = Fenrorix.Common.Logger;
          string format = StringResources.GetString(3600);
          object[] args = new object[IntConstants.GetConstant(1188)];
          args[IntConstants.GetConstant(1192)] = StaticHolder008.InvokeVirtual(documentIndex);
          StaticHolder030.InvokeVirtual(logger, format, args);
          // All entries are gathered first and downloaded in a second pass, so the total used for
          // progress is known before the first file is fetched.
          List<Pair<SSDocumentEntry, Uri>> downloads = InstanceHolder140.Invoke();
          List<SSDocumentSection>.Enumerator sections = InstanceHolder1012.InvokeVirtual(InstanceHolder005.InvokeVirtual(documentIndex));
          try
          {
            while (SingletonHolder052.Invoke(ref sections))
            {
              SSDocumentSection section = StaticHolder076.Invoke(ref sections);
              SSDocumentSection targetSection = StockLevel.Invoke(ProtectedInstanceHolder35.InvokeVirtual(section), Holder140.InvokeVirtual(SingletonHolder119.InvokeVirtual(section)));
              List<SSDocumentEntry>.Enumerator entries = EstuaryHolder.InvokeVirtual(SingletonHolder1072.InvokeVirtual(section));
              try
              {
                while (DefaultHolder020.Invoke(ref entries))
                {
                  SSDocumentEntry entry = SingletonHolder019.Invoke(ref entries);
                  // Entries are kept only when the filter set's test matches the constant; the
                  // rest are skipped before they take a counter value, so file names stay
                  // consecutive among kept entries.
                  if ((InstanceHolder0692.InvokeVirtual(filteredEntries, entry) ? 1 : 0) == IntConstants.GetConstant(1196))
                  {
                    continue;
                  }
                  File entryFile = default(File);
                  File folder = workFolder;
                  string namePattern = StringResources.GetString(3719);
                  int counter = fileCounter;
                  // Each kept entry gets the next counter value for its local file name in the
                  // work folder, which keeps names unique even when entries share titles.
                  fileCounter = counter + IntConstants.GetConstant(1200);
                  InstanceHolder372.Invoke(ref entryFile, folder, InstanceHolder44.Invoke(namePattern, (object)counter));
                  Uri entryUri = Holder131.Invoke(Holder085.InvokeVirtual(entry));
                  // The new entry points at its local file and the shared source rather than the
                  // remote URI; the URI is kept beside it in the pair only for the download step.
                  SSDocumentEntry targetEntry = SingletonHolder059.Invoke(targetSection, InstanceHolder0492.InvokeVirtual(entry), Holder140.InvokeVirtual(MailTemplate.InvokeVirtual(entry)), SingletonHolder59.Invoke(ref entryFile), source, IntConstants.GetConstant(1204) != 0);
                  StaticHolder099.InvokeVirtual(downloads, new Pair<SSDocumentEntry, Uri>(targetEntry, entryUri));
                  PlaylistQueue.InvokeVirtual(SingletonHolder1072.InvokeVirtual(targetSection), targetEntry);
                }
              }
              finally
              {
                entries.Dispose();
              }
              // A section is added to the new index only when it holds more kept entries than the
              // threshold, so sections whose entries were all filtered out are dropped from the
              // PDF.
              if (StaticHolder054.InvokeVirtual(SingletonHolder1072.InvokeVirtual(targetSection)) > IntConstants.GetConstant(1208))
                Holder138.InvokeVirtual(InstanceHolder005.InvokeVirtual(targetIndex), targetSection);
            }
          }
          finally
          {
            sections.Dispose();
          }
          int next;
          // Runs until every queued download has been fetched or the cancelled flag is seen; the
          // flag is read here without the lock, and the locked check inside the body is the one
          // that stops a download from starting.
          for (int index = IntConstants.GetConstant(1212); (index >= TrackingFeed.InvokeVirtual(downloads) ? IntConstants.GetConstant(1228) : ((cancelled ? 1 : 0) == IntConstants.GetConstant(1224) ? 1 : 0)) != 0; index = next)
          {
            EntryErrorHandler handler = new EntryErrorHandler();
            Pair<SSDocumentEntry, Uri> download = StaticHolder079.InvokeVirtual(downloads, index);
            handler.entry = download.first;
            Uri uri = download.second;
            File downloadFile = default(File);
            InstanceHolder372.Invoke(ref downloadFile, workFolder, Holder085.InvokeVirtual(handler.entry));
            // The index is zero-based; UpdateProgressLabel adds an offset before showing it, so
            // the label reads as a count of files such as "3 of 10" while the bar uses the raw
            // ratio.
            ReportProgress(InstanceHolder0492.InvokeVirtual(handler.entry), index, TrackingFeed.InvokeVirtual(downloads));
            lock (this)
            {
              // Re-checked under the same lock that OnCancelClick takes to set the flag, right
              // before starting each download, so a cancel pressed while the progress text was
              // being posted stops the loop before another file is fetched.
              if (cancelled)
                break;
            }
            EreDownloadMonitor monitor = SortOrder.InvokeVirtual(connection, uri, downloadFile);
            // The handler object carries the entry into both callbacks so the log lines name the
            // file that failed or finished.
            WishList.InvokeVirtual(monitor, handler.LogEntryError);
            StaticHolder102.InvokeVirtual(monitor, handler.LogEntryCompleted);
            StaticHolder145.InvokeVirtual(monitor);
            MarshHolder.InvokeVirtual(handler.entry);
            next = index + IntConstants.GetConstant(1220);
          }
          // After a cancel, the merge is never started, so the writer gets no handlers and no
          // partial PDF is written; the work folder is still cleaned up by the outer finally.
          if (cancelled)
          {
            Holder083.Invoke(ShowStoppedMessage);
            return;
          }
          YarnHolder.InvokeVirtual(pdfWriter, OnPdfProgress);
          TreeNavigator.InvokeVirtual(pdfWriter, OnPdfAborted);
          InstanceHolder0882.InvokeVirtual(pdfWriter, OnPdfCompleted);
          // The writer reports back only through the three handlers attached above, each of which
          // marshals its dialog work onto the UI thread.
          SSBuildPdfLog buildLog = SingletonHolder091.InvokeVirtual(pdfWriter, targetIndex, SubscriptionPlan.Invoke(ref outputFile), null, source, onlineMode);
        }
        catch (Exception ex)
        {
          SingletonHolder1142.InvokeVirtual(Fenrorix.Common.Logger, ex, IntConstants.GetConstant(1232) != 0);
          BookingSlot.Invoke(this, StringResources.GetString(3734));
        }
      }
      finally
      {
        // Runs on every path, including the early return after a cancel and the caught exception,
        // so downloaded entry files never outlive one build.
        DefaultHolder094.Invoke(ref workFolder, IntConstants.GetConstant(1236) != 0);
      }
    }

    private void ReportProgress(string label, int current, int total)
    {
      ProgressUpdate update = new ProgressUpdate();
      update.owner = this;
      update.current = current;
      update.total = total;
      update.label = label;
      Holder083.Invoke(update.UpdateProgressLabel);
    }

    private void ReportPercent(int current, int total)
    {
      PercentUpdate update = new PercentUpdate();
      update.owner = this;
      update.current = current;
      update.total = total;
      Holder083.Invoke(update.UpdatePercentLabel);
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
      // The button is disabled before the lock is taken so repeated clicks cannot queue further
      // cancels while the build thread holds the lock.
      StaticHolder118.InvokeVirtual(cancelButton, IntConstants.GetConstant(1240) != 0);
      lock (this)
      {
        cancelled = IntConstants.GetConstant(1248) != 0;
        SingletonHolder40.Invoke(this);
      }
      // Called outside the lock because the writer may raise its aborted event, which posts back
      // to this form.
      SSPdfWriter writer = pdfWriter;
      if (writer != null)
        SingletonHolder005.InvokeVirtual(writer);
    }

    private void OnFormClosed(object sender, FormClosedEventArgs e)
    {
      // Paired with the call on the connection in the constructor.
      StaticHolder029.InvokeVirtual(connection);
    }

    protected override void Dispose(bool disposing)
    {
      if ((disposing ? components != null ? 1 : 0 : IntConstants.GetConstant(1252)) != 0)
      {
        InstanceHolder070.InvokeVirtual(components);
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      messageLabel = SingletonHolder145.Invoke();
      progressLabel = SingletonHolder145.Invoke();
      progressBar = FilterChain.Invoke();
      cancelButton = SingletonHolder056.Invoke();
      StaticHolder069.Invoke(this);
      SingletonHolder108.InvokeVirtual(messageLabel, IntConstants.GetConstant(1256) != 0);
      InstanceHolder0522.InvokeVirtual(messageLabel, new System.Drawing.Point(IntConstants.GetConstant(1260), IntConstants.GetConstant(1264)));
      Holder096.InvokeVirtual(messageLabel, StringResources.GetString(2162));
      SharedHolder110.InvokeVirtual(messageLabel, new System.Drawing.Size(IntConstants.GetConstant(1268), IntConstants.GetConstant(1272)));
      InstanceHolder1142.InvokeVirtual(messageLabel, IntConstants.GetConstant(1276));
      SingletonHolder26.InvokeVirtual(messageLabel, StringResources.GetString(3932));
      SingletonHolder108.InvokeVirtual(progressLabel, IntConstants.GetConstant(1280) != 0);
      InstanceHolder0522.InvokeVirtual(progressLabel, new System.Drawing.Point(IntConstants.GetConstant(1284), IntConstants.GetConstant(1288)));
      Holder096.InvokeVirtual(progressLabel, StringResources.GetString(4037));
      SharedHolder110.InvokeVirtual(progressLabel, new System.Drawing.Size(IntConstants.GetConstant(1292), IntConstants.GetConstant(1296)));
      InstanceHolder1142.InvokeVirtual(progressLabel, IntConstants.GetConstant(1300));
      SingletonHolder26.InvokeVirtual(progressLabel, StringResources.GetString(4060));
      Holder030.InvokeVirtual(progressBar, (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(1304));
      InstanceHolder0522.InvokeVirtual(progressBar, new System.Drawing.Point(IntConstants.GetConstant(1308), IntConstants.GetConstant(1312)));
      Holder078.InvokeVirtual(progressBar, IntConstants.GetConstant(1316));
      Holder096.InvokeVirtual(progressBar, StringResources.GetString(4097));
      SharedHolder110.InvokeVirtual(progressBar, new System.Drawing.Size(IntConstants.GetConstant(1320), IntConstants.GetConstant(1324)));
      InstanceHolder1142.InvokeVirtual(progressBar, IntConstants.GetConstant(1328));
      Holder030.InvokeVirtual(cancelButton, (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(1332));
      InstanceHolder015.InvokeVirtual(cancelButton, (System.Windows.Forms.DialogResult)IntConstants.GetConstant(1336));
      InstanceHolder0522.InvokeVirtual(cancelButton, new System.Drawing.Point(IntConstants.GetConstant(1340), IntConstants.GetConstant(1344)));
      Holder096.InvokeVirtual(cancelButton, StringResources.GetString(2589));
      SharedHolder110.InvokeVirtual(cancelButton, new System.Drawing.Size(IntConstants.GetConstant(1348), IntConstants.GetConstant(1352)));
      InstanceHolder1142.InvokeVirtual(cancelButton, IntConstants.GetConstant(1356));
      SingletonHolder26.InvokeVirtual(cancelButton, StringResources.GetString(2614));
      ProtectedInstanceHolder44.InvokeVirtual(cancelButton, IntConstants.GetConstant(1360) != 0);
      UnitConverter.InvokeVirtual(cancelButton, OnCancelClick);
      InstanceHolder0210.Invoke(this, new System.Drawing.SizeF(IntConstants.GetSingle(1364), IntConstants.GetSingle(1368)));
      GaleHolder.Invoke(this, (System.Windows.Forms.AutoScaleMode)IntConstants.GetConstant(1372));
      FenHolder.Invoke(this, cancelButton);
      DeltaHolder.Invoke(this, new System.Drawing.Size(IntConstants.GetConstant(1376), IntConstants.GetConstant(1380)));
      InstanceHolder049.InvokeVirtual(SingletonHolder60.Invoke(this), cancelButton);
      InstanceHolder049.InvokeVirtual(SingletonHolder60.Invoke(this), progressBar);
      InstanceHolder049.InvokeVirtual(SingletonHolder60.Invoke(this), progressLabel);
      InstanceHolder049.InvokeVirtual(SingletonHolder60.Invoke(this), messageLabel);
      XmlExporter.Invoke(this, IntConstants.GetConstant(1384) != 0);
      SingletonHolder1232.Invoke(this, IntConstants.GetConstant(1388) != 0);
      Holder096.Invoke(this, StringResources.GetString(4120));
      BastionHolder.Invoke(this, (System.Windows.Forms.FormStartPosition)IntConstants.GetConstant(1392));
      SingletonHolder26.InvokeVirtual(this, StringResources.GetString(4179));
      ConfigLoader.Invoke(this, OnFormClosed);
      StaticHolder039.Invoke(this, OnFormLoad);
      MetricGauge.Invoke(this, IntConstants.GetConstant(1396) != 0);
      NexusHolder.Invoke(this);
    }

    private void OnTaskCancelled()
    {
      SingletonHolder23.Invoke(this, StringResources.GetString(4256));
      InstanceHolder232.Invoke(this, (System.Windows.Forms.DialogResult)IntConstants.GetConstant(1400));
    }

    private void ShowStoppedMessage()
    {
      DialogResult answer = DefaultHolder039.Invoke(this, StringResources.GetString(4478), StringResources.GetString(1597));
      InstanceHolder232.Invoke(this, (System.Windows.Forms.DialogResult)IntConstants.GetConstant(1404));
    }

    private void OnPdfProgress(object sender, EventArgs e)
    {
      ReportPercent(PageLayout.InvokeVirtual(pdfWriter), WispHolder.InvokeVirtual(pdfWriter));
    }

    private void OnPdfAborted(object sender, EventArgs e)
    {
      Holder083.Invoke(ShowAbortedMessage);
    }

    private void ShowAbortedMessage()
    {
      DialogResult answer = DefaultHolder039.Invoke(this, StringResources.GetString(4478), StringResources.GetString(1597));
      InstanceHolder232.Invoke(this, (System.Windows.Forms.DialogResult)IntConstants.GetConstant(1408));
    }

    private void OnPdfCompleted(object sender, EventArgs e)
    {
      Holder083.Invoke(ShowPdfCompleted);
    }

    private void ShowPdfCompleted()
    {
      ClientService client = ClientService.Instance;
      DialogResult result;
      Ssn? ssn = SingletonHolder70.InvokeVirtual(documentIndex);
      // The finished build is reported to the web service before the open prompt, so it is
      // recorded even if the user declines to open the file.
      client.Submit(new DownloadRequest{PersonNumber = InstanceHolder282.Invoke(ref ssn), DocumentName = StaticHolder008.InvokeVirtual(documentIndex), CreatedAt = InstanceHolder059.Invoke(), OnlineMode = onlineMode, OutputFile = outputFile, Succeeded = IntConstants.GetConstant(1412) != 0, Tier = (Tier)IntConstants.GetConstant(1416), PageCount = ProtectedInstanceHolder71.InvokeVirtual(pdfWriter), ClientInfo = UrsaHolder.Invoke()});
      DocumentPdfForm owner = this;
      string format = StringResources.GetString(4535);
      object pageCount = ProtectedInstanceHolder71.InvokeVirtual(pdfWriter);
      // The suffix changes with the page count, so a single page and several pages use different
      // wording.
      string suffix = ProtectedInstanceHolder71.InvokeVirtual(pdfWriter) != IntConstants.GetConstant(1420) ? StringResources.GetString(4871) : StringResources.GetString(4884);
      result = StaticHolder122.Invoke(owner, FaqBoard.Invoke(format, pageCount, suffix), StringResources.GetString(1597), (MessageBoxButtons)IntConstants.GetConstant(1424), (MessageBoxIcon)IntConstants.GetConstant(1428));
      if (result == (DialogResult)IntConstants.GetConstant(1432))
      {
        try
        {
          // A failure to start a viewer for the PDF is caught and shown as a message; the dialog
          // still closes afterwards.
          Process process = InstanceHolder272.Invoke(SubscriptionPlan.Invoke(ref outputFile));
          SingletonHolder092.InvokeVirtual(process);
        }
        catch
        {
          SingletonHolder23.Invoke(this, StringResources.GetString(4895));
        }
      }
      InstanceHolder232.Invoke(this, (System.Windows.Forms.DialogResult)IntConstants.GetConstant(1436));
    }

    private sealed class TaskCallbackState
    {
      public Task<bool> task;

      public DocumentPdfForm owner;

      public TaskCallbackState()
      {
      }

      internal void OnTaskCompleted(bool result)
      {
        // Faults are checked before cancellation, so a task that both failed and was cancelled
        // shows the error.
        if ((KeyBinding.InvokeVirtual(task) ? 1 : 0) == IntConstants.GetConstant(23920))
        {
          Holder083.Invoke(ShowTaskError);
          return;
        }
        if ((AnchorHolder.InvokeVirtual(task) ? 1 : 0) == IntConstants.GetConstant(23924))
        {
          Holder083.Invoke(owner.OnTaskCancelled);
          return;
        }
        // Building runs through the same background helper as preparation, keeping downloads and
        // the merge off the UI thread.
        InstanceHolder068.Invoke(StringResources.GetString(70114), owner.BuildDocument);
      }

      internal void ShowTaskError()
      {
        // Only service user exceptions have their own message shown; any other failure gets a
        // generic text, so internal details stay out of the dialog.
        if (InstanceHolder037.InvokeVirtual(task) is FenrorixServicesUserException)
          SingletonHolder23.Invoke(owner, InstanceHolder0592.InvokeVirtual(InstanceHolder037.InvokeVirtual(task)));
        else
          SingletonHolder23.Invoke(owner, StringResources.GetString(29151));
        InstanceHolder232.Invoke(owner, (System.Windows.Forms.DialogResult)IntConstants.GetConstant(23928));
      }
    }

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
        args[IntConstants.GetConstant(23936)] = Holder085.InvokeVirtual(entry);
        StaticHolder030.InvokeVirtual(logger, format, args);
        SingletonHolder1142.InvokeVirtual(Fenrorix.Common.Logger, NotificationHub.InvokeVirtual(e), IntConstants.GetConstant(23940) != 0);
      }

      internal void LogEntryCompleted(object sender, EventArgs e)
      {
        Logger logger = Fenrorix.Common.Logger;
        string format = StringResources.GetString(70270);
        object[] args = new object[IntConstants.GetConstant(23944)];
        args[IntConstants.GetConstant(23948)] = Holder085.InvokeVirtual(entry);
        StaticHolder030.InvokeVirtual(logger, format, args);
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

      internal void UpdateProgressLabel()
      {
        // If total is zero the ratio becomes NaN or infinity, so callers must pass a non-zero
        // total; with 2 of 8 files the ratio is 0.25.
        double ratio = (double)current / (double)total;
        SingletonHolder26.InvokeVirtual(owner.progressLabel, InstanceHolder54.Invoke(StringResources.GetString(70357), label, (object)(current + IntConstants.GetConstant(23952)), (object)total));
        Holder117.InvokeVirtual(owner.progressBar, (int)SingletonHolder046.Invoke(ratio * IntConstants.GetDouble(23956)));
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

      internal void UpdatePercentLabel()
      {
        // With 30 of 120 pages written, the ratio is 0.25 and is scaled by the constants for the
        // label and the bar.
        double ratio = (double)current / (double)total;
        SingletonHolder26.InvokeVirtual(owner.progressLabel, InstanceHolder44.Invoke(StringResources.GetString(70418), (object)(ratio * IntConstants.GetDouble(23964))));
        Holder117.InvokeVirtual(owner.progressBar, (int)SingletonHolder046.Invoke(ratio * IntConstants.GetDouble(23972)));
      }
    }
  }
}
