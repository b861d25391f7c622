/*
 * Converts queued items one at a time on a background worker thread, producing either a PDF or a
 * ZIP of source files for each item. Add appends under a lock on the instance and pulses.
 * ProcessQueue waits until the queue is non-empty and _current is null, claims the head as
 * _current, then runs Load. Load and the build methods finish asynchronously, through task
 * callbacks, writer events, UI-thread invokes or a new thread. Each path that ends an item calls
 * CompleteCurrent, which clears _current and wakes the worker. If a path skips that call, the
 * queue stalls.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Fenrorix;
using Fenrorix.Event;
using Fenrorix.Misc;
using Fenrorix.SocialSecurity;
using Fenrorix.Ui;
using Fenrorix.Util;
using ICSharpCode.SharpZipLib.Zip;

namespace App
{
    internal class ConversionQueue
    {
        /// <summary>
        /// Pending items in arrival order. Read and written only while holding the lock on this
        /// instance, including from the anonymous handlers in Load.
        /// </summary>
        private LinkedList<ToastMessage> _queue;
        private Thread _workerThread;
        /// <summary>
        /// The item in flight, or null. While it is non-null the worker will not take another item,
        /// so at most one conversion runs at a time.
        /// </summary>
        private ToastMessage _current;

        public ConversionQueue()
        {
            _queue = new LinkedList<ToastMessage>();
            // The worker is started in the constructor, so items added right after construction
            // are picked up without any further call.
            _workerThread = new Thread(ProcessQueue);
            _workerThread.Name = ResourceStrings.Get(20981);
            _workerThread.IsBackground = true;	//Can't contribute to keeping the process alive
            _workerThread.Start();
        }

        /// <summary>
        /// Appends the item to the end of the queue and wakes the worker.
        /// </summary>
        public void Add(ToastMessage item)
        {
            lock (this)
            {
                _queue.AddLast(item);
                Monitor.Pulse(this);
            }
        }

        /// <summary>
        /// Worker loop that never returns. It holds the lock only long enough to claim an item;
        /// Load runs outside the lock so Add and CompleteCurrent can take it meanwhile.
        /// </summary>
        private void ProcessQueue()
        {
            while (true)
            {
                ToastMessage item;
                lock (this)
                {
                    // The loop re-checks both conditions after every wake-up. A pulse from Add
                    // while an item is still in flight only puts the worker back to waiting.
                    while (_queue.Count == 0 || _current != null)
                        Monitor.Wait(this);
                    item = _queue.First.Value;
                    _current = item;
                    _queue.RemoveFirst();
                }

                // Load usually returns before the conversion finishes. The worker then loops and
                // blocks on the non-null _current until CompleteCurrent runs.
                Load(item);
            }
        }

        /// <summary>
        /// The single release point for the in-flight item. It may run on any thread, such as the
        /// UI thread or a writer's event thread, because it takes the same lock as the worker.
        /// </summary>
        private void CompleteCurrent()
        {
            lock (this)
            {
                // Gives observers a last change notification for the item's final state before the
                // queue forgets it.
                if (_current != null)
                    _current.NotifyChanged();
                _current = null;
                Monitor.Pulse(this);
            }
        }

        /// <summary>
        /// Opens the item's archive and reads its index XML synchronously, then hands parsing to a
        /// service task. Everything after that runs in the task's completion callback.
        /// </summary>
        private void Load(ToastMessage item)
        {
            EdibSource source = null;
            XmlDocument document = null;
            Fenrorix.Common.Logger.Log(ResourceStrings.Get(20394));
            try
            {
                source = new ZipEdibSource(item.SourceFile.FullName);
                document = FenrorixUtil.LoadIndexXml(source);
            }
            catch (Exception ex)
            {
                // An unreadable source fails only this item. Releasing it lets the worker move on
                // to the next queued item.
                item.Fail(ex, false);
                CompleteCurrent();
                return;
            }

            Task<XmlDocument> xmlTask = Program.Services.ParseIndex(document, item.PreferredDist);
            xmlTask.TaskDone(new Callback<XmlDocument>(delegate(XmlDocument result)
            {
                Fenrorix.IO.File outputFile = default(Fenrorix.IO.File);
                Task<int> dists = Program.Services.UpdateConversionUsageNow();

                if (xmlTask.Failed)
                {
                    // A missing conversion allowance is handled apart from other parse failures.
                    // The user sees a notification, and its handlers decide whether to retry or
                    // cancel.
                    if (xmlTask.Exception is NoConversionsAvailableException)
                    {
                        Fenrorix.Common.Logger.Log(ResourceStrings.Get(19621));
                        Program.Invoke(new InvokeDelegate(delegate()
                        {
                            // During shutdown the delegate returns before any handler is attached.
                            // CompleteCurrent is therefore never called for this item.
                            if (Program.IsShuttingDown) return;
                            Program.SetBusy(false);
                            NotificationWindow toast = new NotificationWindow(System.Windows.Forms.Application.ProductName, xmlTask.Exception.Message, null, null);
                            // Dismissing cancels this item and every queued one. Inside these
                            // anonymous methods, this is the ConversionQueue, so lock(this) guards
                            // the same queue the worker uses.
                            toast.Dismissed += delegate(object sender, EventArgs e)
                            {
                                item.Status = Tier.Cancelled;
                                item.Message = ResourceStrings.Get(74240);
                                item.Details = "";
                                item.SetStatusText(Fenrorix.Common.FirstLine(ResourceStrings.Get(74240)));
                                item.NotifyChanged();
                                lock (this)
                                {
                                    foreach (ToastMessage queued in _queue)
                                    {
                                        queued.Status = Tier.Cancelled;
                                        queued.Message = ResourceStrings.Get(74240);
                                        queued.Details = "";
                                        queued.SetStatusText(Fenrorix.Common.FirstLine(ResourceStrings.Get(74240)));
                                        queued.NotifyChanged();
                                    }
                                    // _current is cleared without a pulse. That is enough here,
                                    // because the queue is now empty and the next Add pulses the
                                    // worker anyway.
                                    _current = null;
                                    _queue.Clear();
                                }
                            };
                            toast.Clicked += delegate(object sender, EventArgs e)
                            {
                                lock (this)
                                {
                                    // Clicking retries the item. Putting it back at the head and
                                    // then releasing it makes the worker pick this same item
                                    // before any others. The nested lock on this is re-entrant for
                                    // the same thread.
                                    _queue.AddFirst(item);
                                    CompleteCurrent();
                                }
                            };
                            Program.Toasts.AddWindow(toast, ConstantTable.GetDouble(24696), ConstantTable.GetDouble(24704), ConstantTable.GetDouble(24712));
                        }));
                    }
                    else
                    {
                        Fenrorix.Common.Logger.Log(ResourceStrings.Get(73705));
                        Fenrorix.Common.Logger.Log(xmlTask.Exception, false);
                        item.Status = Tier.Failed;
                        item.Message = xmlTask.Exception.Message;
                        item.Details = Fenrorix.Common.GetDetails(xmlTask.Exception, true);
                        item.SetStatusText(Fenrorix.Common.FirstLine(xmlTask.Exception.Message));
                        // Messages from FenrorixServicesUserException are shown as they are. Other
                        // failures show a formatted resource message built from the item's source
                        // instead.
                        String errorMessage = (xmlTask.Exception is FenrorixServicesUserException) ? xmlTask.Exception.Message : String.Format(ResourceStrings.Get(73849), Fenrorix.Common.Convert.ToString(item.Source));
                        Program.BeginInvoke(new InvokeDelegate(delegate()
                        {
                            NotificationWindow toast = new NotificationWindow(String.Format(ResourceStrings.Get(73272)), errorMessage, xmlTask.Exception, Fenrorix.IO.File.Null);
                            Program.Toasts.AddWindow(toast, ConstantTable.GetDouble(24740), ConstantTable.GetDouble(24748), ConstantTable.GetDouble(24756));
                            // Released on the UI thread after the toast is queued, so the worker
                            // resumes only after the error has been reported.
                            CompleteCurrent();
                        }));
                    }
                }
                else
                {
                    Fenrorix.Common.Logger.Log(ResourceStrings.Get(73946));
                    item.Status = Tier.Converting;
                    item.Progress = ConstantTable.GetSingle(24624);
                    item.NotifyChanged();
                    Fenrorix.Common.Logger.Log(ResourceStrings.Get(74114));

                    // Builds the document index from the parsed XML and the open source. Its IsPdf
                    // flag later picks the output format.
                    SSDocumentIndex index = FenrorixUtil.ConstructIndex(xmlTask.Result, source, true, null);
                    outputFile = FenrorixSettings.PdfSaveDirectory;
                    bool exists = outputFile.Exists;
                    bool created = false;
                    // Creation failures are swallowed. The exists/created pair below then tells
                    // "already there" apart from "could not make it".
                    if (!outputFile.Exists)
                    {
                        try
                        {
                            outputFile.MkDirs();
                            created = true;
                        }
                        catch
                        {
                        }
                    }

                    if (!exists && !created)
                    {
                        bool cancelled = true;
                        // cancelled starts as true and becomes false only when the user picks a
                        // folder. Reading it afterwards relies on Program.Invoke having run the
                        // delegate before it returns. The chosen folder is saved to settings, so
                        // later items use it without asking again.
                        Program.Invoke(new InvokeDelegate(delegate()
                        {
                            MessageBox.Show(ResourceStrings.Get(73309), ResourceStrings.Get(1597), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            FolderBrowserDialog dialog = new FolderBrowserDialog();
                            dialog.Description = ResourceStrings.Get(73511);
                            if (dialog.ShowDialog() == DialogResult.OK)
                            {
                                outputFile = new Fenrorix.IO.File(dialog.SelectedPath);
                                FenrorixSettings.PdfSaveDirectory = outputFile;
                                FenrorixSettings.Save();
                                cancelled = false;
                            }
                        }));
                        // A cancelled folder choice cancels this item and frees the worker for
                        // the next queued one.
                        if (cancelled)
                        {
                            item.Status = Tier.Cancelled;
                            CompleteCurrent();
                            return;
                        }
                    }

                    string baseName = Fenrorix.Common.Convert.ToString(index.Source);
                    Ssn? ssn = index.Ssn;
                    // ssn.Value requires index.Ssn to have a value. The third argument is one of
                    // three resource strings, chosen in the order batch, then PDF, then other.
                    string name = FenrorixSettings.GetPdfSaveFilename(baseName, ssn.Value, index.IsBatch ? ResourceStrings.Get(1995) : index.IsPdf ? ResourceStrings.Get(6287) : ResourceStrings.Get(5665), null);
                    Fenrorix.IO.File target = new Fenrorix.IO.File(outputFile, String.Concat(name, index.IsPdf ? ResourceStrings.Get(74231) : ResourceStrings.Get(2014)));
                    int counter = 0;
                    // Probes for a free file name by inserting a separator and a rising counter
                    // before the extension. For example, if the plain name and counter 1 are both
                    // taken, the loop stops at counter 2.
                    while (target.Exists)
                    {
                        target = new Fenrorix.IO.File(outputFile, String.Concat(new object[] { name, ResourceStrings.Get(5688), ++counter, index.IsPdf ? ResourceStrings.Get(74231) : ResourceStrings.Get(2014) }));
                    }

                    // Both builders take over the item and call CompleteCurrent themselves when it
                    // ends.
                    if (index.IsPdf)
                        BuildPdf(item, source, index, target);
                    else
                        BuildZip(item, source, index, target);
                }
            }));
        }

        /// <summary>
        /// Wires the writer's Complete, Stopped and Progress events and a failure callback. It then
        /// runs WritePdf on a new thread, so this method returns at once and the item stays current
        /// until one of those paths ends it.
        /// </summary>
        private void BuildPdf(ToastMessage item, EdibSource source, SSDocumentIndex index, Fenrorix.IO.File outputFile)
        {
            SSPdfWriter writer = new SSPdfWriter();
            AppController document = new AppController();
            document.Index = index;
            document.OutputPath = outputFile.FullName;
            document.Source = source;

            Fenrorix.Common.Logger.Log(ResourceStrings.Get(20485));
            AdvancedSsnSubmissionSettings settings = FenrorixSettings.AdvancedSsnSubmissionSettings;
            // When enabled, the progress popup is shown on the UI thread and is given the same
            // writer whose events are wired below.
            if (settings.DisplayConversionProgressPopup)
            {
                Program.Invoke(new InvokeDelegate(delegate()
                {
                    ConversionProgressWindow toast = new ConversionProgressWindow(document, writer);
                    Fenrorix.Common.Logger.Log(ResourceStrings.Get(72806));
                    Program.Toasts.AddWindow(toast, ConstantTable.GetDouble(24780), ConstantTable.GetDouble(24788), ConstantTable.GetDouble(24796));
                }));
                Fenrorix.Common.Logger.Log(ResourceStrings.Get(20335));
            }

            writer.Complete += delegate(object sender, EventArgs e)
            {
                Fenrorix.Common.Logger.Log(ResourceStrings.Get(74289));
                item.Status = Tier.Completed;
                item.OutputFile = outputFile;
                item.TotalCount = writer.TotalImageCount;
                item.FailedCount = writer.ErrorCount;
                item.MarkCompleted();
                Program.BeginInvoke(new InvokeDelegate(delegate()
                {
                    // The setting is read again at completion, so changing it during a conversion
                    // affects only whether the finish toast appears.
                    if (FenrorixSettings.AdvancedSsnSubmissionSettings.DisplayConversionProgressPopup)
                    {
                        NotificationWindow toast = new NotificationWindow(String.Format(ResourceStrings.Get(73018), Fenrorix.Common.Convert.ToString(document.Index.Source)), String.Format(ResourceStrings.Get(73075), outputFile.Name), null, outputFile);
                        Program.Toasts.AddWindow(toast, ConstantTable.GetDouble(24808), ConstantTable.GetDouble(24816), ConstantTable.GetDouble(24824));
                    }
                    CompleteCurrent();
                }));
            };
            // A stopped writer cancels the item and releases it directly on the thread that raised
            // the event, with no toast.
            writer.Stopped += delegate(object sender, EventArgs e)
            {
                Fenrorix.Common.Logger.Log(ResourceStrings.Get(74289));
                item.Status = Tier.Cancelled;
                item.MarkCancelled();
                CompleteCurrent();
            };
            writer.Progress += delegate(object sender, EventArgs e)
            {
                // Float division gives a fraction between 0 and 1. For example, image 3 of 12
                // gives 0.25. A TotalImageCount of zero gives NaN or infinity rather than
                // throwing.
                item.Progress = (float)writer.OverallImageIndex / (float)writer.TotalImageCount;
                item.NotifyChanged();
            };

            // Handles exceptions thrown out of WritePdf on the build thread. It records the
            // failure on the item, then queues the toast and the release on the UI thread.
            Callback<Exception> onFailure = new Callback<Exception>(delegate(Exception error)
            {
                Fenrorix.Common.Logger.Log(ResourceStrings.Get(73122));
                Fenrorix.Common.Logger.Log(error, false);
                item.Status = Tier.Failed;
                item.Message = error.Message;
                item.Details = Fenrorix.Common.GetDetails(error, true);
                item.SetStatusText(Fenrorix.Common.FirstLine(error.Message));
                Program.BeginInvoke(new InvokeDelegate(delegate()
                {
                    NotificationWindow toast = new NotificationWindow(String.Format(ResourceStrings.Get(73272)), String.Format(ResourceStrings.Get(73632), outputFile.Name), error, Fenrorix.IO.File.Null);
                    Program.Toasts.AddWindow(toast, ConstantTable.GetDouble(24852), ConstantTable.GetDouble(24860), ConstantTable.GetDouble(24868));
                    CompleteCurrent();
                }));
            });

            Program.StartThread(ResourceStrings.Get(20360), new ThreadStart(delegate()
            {
                Fenrorix.Common.Logger.Log(ResourceStrings.Get(73233));
                try
                {
                    // A normal finish is reported through the writer's events, not through this
                    // return value.
                    SSBuildPdfLog buildLog = writer.WritePdf(document.Index, document.OutputPath, null, document.Source, item.PreferredDist);
                }
                catch (Exception ex)
                {
                    onFailure(ex);
                }
            }));
        }

        /// <summary>
        /// Copies the source's files of one type into a new ZIP archive synchronously on the
        /// calling thread. It reports success or failure on the item and releases it through the UI
        /// thread.
        /// </summary>
        private void BuildZip(ToastMessage item, EdibSource source, SSDocumentIndex index, Fenrorix.IO.File outputFile)
        {
            int count = 0;
            try
            {
                Fenrorix.Common.Logger.Log(ResourceStrings.Get(20604));
                // FileMode.Create replaces any file at the target path. Disposing the
                // ZipOutputStream finishes the archive before success is reported below.
                using (ZipOutputStream output = new ZipOutputStream(new System.IO.FileStream(outputFile.FullName, System.IO.FileMode.Create)))
                {
                    byte[] buffer = new byte[ConstantTable.GetConstant(7020)];
                    output.SetLevel(ConstantTable.GetConstant(7024));
                    string[] paths = source.ListFilesOfType(ResourceStrings.Get(20711));
                    for (int i = 0; i < paths.Length; i++)
                    {
                        string path = paths[i];
                        // Drops everything up to the first '/' or, failing that, the first '\'.
                        // For example, "abc/img1.jpg" becomes "img1.jpg" and "a/b/c.jpg" becomes
                        // "b/c.jpg". With no separator, IndexOf gives -1 and the whole path is
                        // kept.
                        int uniqueEndPos = path.IndexOf('/');
                        if (uniqueEndPos < 0) uniqueEndPos = path.IndexOf('\\');
                        string destFileName = path.Substring(uniqueEndPos + 1);

                        ZipEntry entry = new ZipEntry(destFileName);
                        output.PutNextEntry(entry);

                        System.IO.Stream file = source.OpenStream(path);

                        int bytesRead;
                        try
                        {
                            // The final pass reads zero bytes and writes zero bytes, which ends
                            // the loop without adding data to the entry.
                            do
                            {
                                bytesRead = file.Read(buffer, 0, buffer.Length);
                                output.Write(buffer, 0, bytesRead);
                            } while (bytesRead > 0);
                        }
                        finally
                        {
                            if (file != null) file.Close();
                        }

                        // count ends up as the number of entries written and becomes the item's
                        // TotalCount. FailedCount is set to 0 because any failed file aborts the
                        // whole archive through the catch below.
                        count = count + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, from creating the file to copying an entry, fails the whole item.
                // The early return keeps the success path from also running.
                Fenrorix.Common.Logger.Log(ResourceStrings.Get(20720));
                item.Status = Tier.Failed;
                item.Message = ex.Message;
                item.Details = Fenrorix.Common.GetDetails(ex, true);
                item.SetStatusText(Fenrorix.Common.FirstLine(ex.Message));
                Program.BeginInvoke(new InvokeDelegate(delegate()
                {
                    NotificationWindow toast = new NotificationWindow(String.Format(ResourceStrings.Get(74510)), String.Format(ResourceStrings.Get(74547), outputFile.Name), ex, Fenrorix.IO.File.Null);
                    Program.Toasts.AddWindow(toast, ConstantTable.GetDouble(24904), ConstantTable.GetDouble(24912), ConstantTable.GetDouble(24920));
                    CompleteCurrent();
                }));
                return;
            }

            Fenrorix.Common.Logger.Log(ResourceStrings.Get(20847));
            // Reached only after the archive stream has been disposed without error. The item then
            // gets its output file and counts before the completion toast is queued.
            item.Status = Tier.Completed;
            item.OutputFile = outputFile;
            item.TotalCount = count;
            item.FailedCount = 0;
            item.MarkCompleted();
            Program.BeginInvoke(new InvokeDelegate(delegate()
            {
                NotificationWindow toast = new NotificationWindow(String.Format(ResourceStrings.Get(74406), Fenrorix.Common.Convert.ToString(index.Source)), String.Format(ResourceStrings.Get(74463), outputFile.Name), null, outputFile);
                Program.Toasts.AddWindow(toast, ConstantTable.GetDouble(24876), ConstantTable.GetDouble(24884), ConstantTable.GetDouble(24892));
                CompleteCurrent();
            }));
        }
    }
}
