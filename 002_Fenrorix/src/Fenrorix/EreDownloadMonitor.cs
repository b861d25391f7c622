/*
 * Holds details of one download in EreDownload and defines an abstract monitor whose subclasses
 * begin work in StartDownload and report progress through four events. Each event is raised
 * through its matching On method, which passes on the caller's own sender and arguments.
 */
using System;
using Fenrorix.SocialSecurity;
using Fenrorix.Util;
using System.ServiceModel;

namespace Fenrorix
{
    public class EreDownload
    {
        public DateTime Date;
        public Uri DownloadUrl;
        public string Name;
        public bool MediaFiles;
        public Ssn Ssn;
    }

    public abstract class EreDownloadMonitor
    {
        public event EventHandler Completed;
        public event EventHandler Updated;
        public event EventHandler Cancelled;
        public event EventHandler<ErrorEventArgs> Error;
        public abstract void StartDownload();
        public long BytesDownloaded;
        /// <summary>
        /// Raises Completed only when a handler is attached, since invoking a null event would
        /// throw NullReferenceException; the other On methods follow the same pattern.
        /// </summary>
        public void OnCompleted(object sender, EventArgs e)
        {
            if (Completed != null)
            {
                Completed(sender, e);
            }
        }
        public void OnUpdated(object sender, EventArgs e)
        {
            if (Updated != null)
            {
                Updated(sender, e);
            }
        }
        public void OnCancelled(object sender, EventArgs e)
        {
            if (Cancelled != null)
            {
                Cancelled(sender, e);
            }
        }
        public void OnError(object sender, ErrorEventArgs e)
        {
            if (Error != null)
            {
                Error(sender, e);
            }
        }
    }
}
