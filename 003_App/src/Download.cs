using System;
using System.Linq;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Event data that carries a download of a file from the network.
    /// </summary>
    class DownloadEventArgs : EventArgs
    {

        /// <summary>
        /// Represents the download information
        /// </summary>
        public DownloadRequest Download
        {
            get;
            // The setter is private, so only the constructor assigns Download and it stays fixed
            // for the event's lifetime.
            private set;
        }

        /// <summary>
        /// Creates a new instance of the DownloadEventArgs.
        /// </summary>
        public ToastMessage Message { get; set; }

        public DownloadEventArgs(DownloadRequest d)
        {
            // Stored as given without a null check, so Download is null when d is.
            this.Download = d;
        }
    }


    /// <summary>
    /// Represents an Exception in the Event.
    /// </summary>
    public class FailureEventArgs : EventArgs
    {
        public Exception Exception
        {
            get;
            // There is no constructor, so Exception stays null until a caller sets it.
            set;
        }
    }
}
