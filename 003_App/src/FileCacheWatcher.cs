/*
 * Watches a configured folder for files that match a filter and converts them into PDF output one
 * at a time. File system events feed a linked-list queue that is locked on itself, and each event
 * re-arms a timer through PostWorkerThreads. The timer callback takes the head of the queue only
 * when busy is false and parses that file's index. OnDocumentConverted then either reports a
 * failure, or picks a free output name and writes the PDF on a worker thread. Each path that ends
 * a file's processing clears busy and re-arms the timer, which is what lets the next queued file
 * start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Fenrorix;
using Fenrorix.Event;
using Fenrorix.Misc;
using Fenrorix.Ui;
using Fenrorix.Util;
using File = Fenrorix.IO.File;

namespace App
{
	class FileCacheWatcher : IDisposable
	{
		FileSystemWatcher watcher;
		/// <summary>
		/// Holds pending files in arrival order, and is also the lock object for the queue and for
		/// the busy check.
		/// </summary>
		LinkedList<File> watchedEdibPacFiles;
		System.Threading.Timer timer;
		/// <summary>
		/// True from the moment a file is dequeued until its processing ends in success, failure,
		/// cancellation or a closed notice; while it is set, timer ticks do nothing.
		/// </summary>
		bool busy;
		/// <summary>
		/// Static, so whether the no-conversions notice has been shown is shared by every instance.
		/// </summary>
		static bool noConversionsNoticeShown;

		public FileCacheWatcher ()
		{
			busy = false;
			watchedEdibPacFiles = new LinkedList<File> ();
			// Created with only a callback, so it stays idle until PostWorkerThreads calls Change.
			timer = new System.Threading.Timer (new System.Threading.TimerCallback (TimerClick));

			File edibPacFilesPath = FenrorixSettings.AutoconvertZipDirectory;
			watcher = new FileSystemWatcher (edibPacFilesPath.AbsolutePath, StringResources.GetString (20383));
			watcher.EnableRaisingEvents = true;
			watcher.NotifyFilter = (NotifyFilters)IntConstants.GetConstant (6980);
			watcher.Created += new FileSystemEventHandler (watcher_Created);
			watcher.Changed += new FileSystemEventHandler (watcher_Changed);
			watcher.Deleted += new FileSystemEventHandler (watcher_Deleted);
			watcher.Renamed += new RenamedEventHandler (watcher_Renamed);
			watcher.IncludeSubdirectories = IntConstants.GetConstant (6984) != 0;
		}

		#region IDisposable Members

		public void Dispose ()
		{
			// Disposing the timer stops further ticks, so files still queued are not processed
			// afterwards.
			watcher.Dispose ();
			timer.Dispose ();
		}

		#endregion

		void watcher_Created (object sender, FileSystemEventArgs eventArgs)
		{
			File edibPacFile = new File (eventArgs.FullPath);
			// Added without a duplicate check, so repeated create events can queue the same path
			// more than once.
			lock (watchedEdibPacFiles) { watchedEdibPacFiles.AddLast (edibPacFile); }
			PostWorkerThreads ();
		}

		/// <summary>
		/// Re-queues a changed file only if it is still waiting, so files never reported as created
		/// are ignored. The file's entry moves to the end of the queue, so it is converted once.
		/// </summary>
		void watcher_Changed (object sender, FileSystemEventArgs eventArgs)
		{
			File edibPacFile = new File (eventArgs.FullPath);
			bool post = false;
			lock (watchedEdibPacFiles) {
				if (watchedEdibPacFiles.Remove (edibPacFile)) {
					watchedEdibPacFiles.AddLast (edibPacFile);
					post = true;
				}
			}
			if (post)
				PostWorkerThreads ();
		}

		void watcher_Deleted (object sender, FileSystemEventArgs eventArgs)
		{
			File edibPacFile = new File (eventArgs.FullPath);
			bool post = false;
			lock (watchedEdibPacFiles) {
				// The entry stays queued; this event only re-arms the timer.
				if (watchedEdibPacFiles.Contains (edibPacFile))
					post = true;
			}
			if (post)
				PostWorkerThreads ();
		}

		void watcher_Renamed (object sender, RenamedEventArgs e)
		{
			File oldFile = new File (e.OldFullPath);
			File newFile = new File (e.FullPath);
			bool post = false;
			lock (watchedEdibPacFiles) {
				// The old path's entry is left in place, so both the old and the new path end up
				// queued.
				if (watchedEdibPacFiles.Contains (oldFile)) {
					watchedEdibPacFiles.AddLast (newFile);
					post = true;
				}
			}
			if (post)
				PostWorkerThreads ();
		}

		private void PostWorkerThreads ()
		{
			// Uses one due time and period when work is waiting and another when the queue is
			// empty; each call replaces the previous schedule.
			lock (watchedEdibPacFiles) {
				if (watchedEdibPacFiles.Count > 0) {
					timer.Change (IntConstants.GetConstant (6876),
								  IntConstants.GetConstant (6880));
				} else {
					timer.Change (IntConstants.GetConstant (6884), IntConstants.GetConstant (6888));
				}
			}
		}

		private void TimerClick (object ts)
		{
			File? edibPacFile = null;
			lock (watchedEdibPacFiles) {
				// A conversion is still in progress, so this file waits for a later tick after
				// busy clears.
				if (busy) {
					return;
				}
				if (watchedEdibPacFiles.Count > 0) {
					// Setting busy inside the same lock as the dequeue stops two overlapping timer
					// callbacks from both taking a file.
					busy = true;
					edibPacFile = watchedEdibPacFiles.First.Value;
					watchedEdibPacFiles.RemoveFirst ();
				}
			}

			if (edibPacFile != null) {
				EdibSource source = new ZipEdibSource (edibPacFile.AbsolutePath);
				XmlDocument doc;
				try {
					doc = FenrorixUtil.LoadIndexXml (source);
				} catch (FenrorixException) {
					// XML file is invalid.
					busy = false;
					// Clearing busy and re-arming here lets the next file start after an
					// unreadable index; without it the queue would stall.
					PostWorkerThreads ();
					return;
				}
				Task<XmlDocument> task = Program.Services.ParseIndex (doc, IntConstants.GetConstant (6908) != 0);
				// busy stays true until OnDocumentConverted finishes with this file.
				task.OnCompleted (result => OnDocumentConverted (task, edibPacFile, source));
			}
		}

		private void OnDocumentConverted (Task<XmlDocument> task, File edibPacFile, EdibSource source)
		{
			Program.Services.UpdateConversionUsageNow ();

			if (task.Failed) {
				if (task.Exception is NoConversionsAvailableException) {
					Fenrorix.Common.Logger.Log (StringResources.GetString (19621));
					UiThread.Invoke (new InvokeDelegate (delegate {
						// Once the notice has been shown, later failures of this kind move
						// straight on to the next file.
						if (noConversionsNoticeShown) {
							busy = false;
							PostWorkerThreads ();
						} else {
							noConversionsNoticeShown = IntConstants.GetConstant (24436) != 0;
							NotificationWindow toast = new NotificationWindow (Application.ProductName, task.Exception.Message, null, null);
							toast.Dismissed += new EventHandler (toast_Dismissed);
							// While the notice is open busy stays set, so no other file is
							// processed until it is clicked or dismissed.
							toast.Clicked += delegate {
								lock (watchedEdibPacFiles) {
									// Remove drops only the first match, so the loop repeats until
									// every duplicate entry for this file is gone.
									while (watchedEdibPacFiles.Remove (edibPacFile)) {
									}
								}
								busy = false;
								PostWorkerThreads ();
							};
							Program.Toasts.AddWindow (toast,
												 IntConstants.GetLongConstant (24440),
												 IntConstants.GetLongConstant (24448),
												 IntConstants.GetLongConstant (24456));
						}
					}));
				} else {
					Fenrorix.Common.Logger.Log (StringResources.GetString (19748));
					Fenrorix.Common.Logger.LogException (task.Exception, IntConstants.GetConstant (6916) != 0);
					// Service user exceptions carry a message that is shown as is; other failures
					// get a generic text naming the file.
					string errorMessage = task.Exception is FenrorixServicesUserException
						? task.Exception.Message
						: string.Format (StringResources.GetString (19892), edibPacFile.Name);
					UiThread.BeginInvoke (new InvokeDelegate (delegate {
						NotificationWindow notification = new NotificationWindow (
							string.Format (StringResources.GetString (73272)),
							errorMessage,
							task.Exception,
							Fenrorix.Common.Logger.File);
						Program.Toasts.AddWindow (notification,
											 IntConstants.GetLongConstant (24528),
											 IntConstants.GetLongConstant (24536),
											 IntConstants.GetLongConstant (24544));
						busy = false;
						PostWorkerThreads ();
					}));
				}
				return;
			}

			Fenrorix.Common.Logger.Log (StringResources.GetString (20003));
			SSDocumentIndex documentIndex = new SSDocumentIndex (task.Result, source, IntConstants.GetConstant (6920) != 0, null);

			File outputFolder = FenrorixSettings.PdfSaveDirectory;
			// Captured before MkDirs, so the check below can tell a folder that already existed
			// from one just created.
			bool folderExists = outputFolder.Exists;
			bool folderCreated = false;
			if (!outputFolder.Exists) {
				try {
					// Any failure is swallowed; folderCreated stays false and the user is asked
					// for a folder instead.
					outputFolder.MkDirs ();
					folderCreated = true;
				} catch {
				}
			}

			if (!folderExists && !folderCreated) {
				bool confirmed = false;
				// confirmed is read right after this call, so the decision relies on the delegate
				// having finished by then.
				UiThread.Invoke (new InvokeDelegate (delegate {
					MessageBox.Show (StringResources.GetString (73309),
									 StringResources.GetString (1597),
									 (MessageBoxButtons)IntConstants.GetConstant (24556),
									 (MessageBoxIcon)IntConstants.GetConstant (24560));
					FolderBrowserDialog dialog = new FolderBrowserDialog ();
					dialog.Description = StringResources.GetString (73511);
					if (dialog.ShowDialog () == DialogResult.OK) {
						outputFolder = new File (dialog.SelectedPath);
						FenrorixSettings.PdfSaveDirectory = outputFolder;
						FenrorixSettings.Save ();
						confirmed = true;
					}
				}));
				// If the dialog is cancelled, the file is dropped, because it was already removed
				// from the queue.
				if (!confirmed) {
					busy = false;
					PostWorkerThreads ();
					return;
				}
			}

			// The first candidate name has no counter; the loop below adds one only when a file of
			// that name exists.
			File nextFile = new File (outputFolder, string.Format (StringResources.GetString (20120),
												   documentIndex.Name,
												   documentIndex.IsArchive ? StringResources.GetString (20166) : StringResources.GetString (20143)));
			int counter = IntConstants.GetConstant (6956);
			// Each clash raises counter once, so if the plain name and the first numbered name
			// both exist, the output uses the counter raised twice from its start value.
			while (nextFile.Exists) {
				counter++;
				nextFile = new File (outputFolder, string.Format (StringResources.GetString (20185),
												  documentIndex.Name,
												  documentIndex.IsArchive ? StringResources.GetString (20166) : StringResources.GetString (20143),
												  counter));
			}

			SSPdfWriter writer = new SSPdfWriter ();
			AppController job = new AppController ();
			job.Index = documentIndex;
			job.OutputPath = nextFile.AbsolutePath;
			job.Source = source;

			Fenrorix.Common.Logger.Log (StringResources.GetString (20216));
			UiThread.Invoke (new InvokeDelegate (delegate {
				// The progress window is tied to the same writer and job, and is shown before the
				// writing thread starts.
				ConversionProgressWindow progress = new ConversionProgressWindow (job, writer);
				Fenrorix.Common.Logger.Log (StringResources.GetString (72806));
				Program.Toasts.AddWindow (progress,
									 IntConstants.GetLongConstant (24468),
									 IntConstants.GetLongConstant (24476),
									 IntConstants.GetLongConstant (24484));
			}));
			Fenrorix.Common.Logger.Log (StringResources.GetString (20335));

			// Complete, Stopped and the failure callback are all attached before the thread
			// starts, so none can fire unobserved; each of them clears busy.
			writer.Complete += delegate {
				Fenrorix.Common.Logger.Log (StringResources.GetString (72901));
				UiThread.BeginInvoke (new InvokeDelegate (delegate {
					NotificationWindow notification = new NotificationWindow (
						string.Format (StringResources.GetString (73018), job.Index.Name),
						string.Format (StringResources.GetString (73075), nextFile.Name),
						null,
						nextFile);
					Program.Toasts.AddWindow (notification,
										 IntConstants.GetLongConstant (24492),
										 IntConstants.GetLongConstant (24500),
										 IntConstants.GetLongConstant (24508));
					busy = false;
					PostWorkerThreads ();
				}));
			};
			writer.Stopped += new EventHandler (writer_Cancelled);

			Callback<Exception> onWriteFailed = delegate (Exception error) {
				Fenrorix.Common.Logger.Log (StringResources.GetString (73122));
				UiThread.BeginInvoke (new InvokeDelegate (delegate {
					NotificationWindow notification = new NotificationWindow (
						string.Format (StringResources.GetString (73272)),
						string.Format (StringResources.GetString (73632), nextFile.Name),
						error,
						Fenrorix.Common.Logger.File);
					Program.Toasts.AddWindow (notification,
										 IntConstants.GetLongConstant (24576),
										 IntConstants.GetLongConstant (24584),
										 IntConstants.GetLongConstant (24592));
					busy = false;
					PostWorkerThreads ();
				}));
			};

			// WritePdf runs off the timer and UI threads, and any exception it throws is routed to
			// onWriteFailed rather than ending the thread unreported.
			Program.StartThread (StringResources.GetString (20360), new ThreadStart (delegate {
				Fenrorix.Common.Logger.Log (StringResources.GetString (73233));
				try {
					writer.WritePdf (job.Index, job.OutputPath, null, job.Source, IntConstants.GetConstant (24520) != 0);
				} catch (Exception ex) {
					onWriteFailed (ex);
				}
			}));
		}

		/// <summary>
		/// Dismissing the no-conversions notice releases the queue without removing the file,
		/// unlike clicking it.
		/// </summary>
		private void toast_Dismissed (object sender, EventArgs e)
		{
			busy = false;
			PostWorkerThreads ();
		}

		private void writer_Cancelled (object sender, EventArgs e)
		{
			// A stopped write ends the file's processing like a failure, but without showing a
			// notice.
			busy = false;
			PostWorkerThreads ();
		}
	}
}
