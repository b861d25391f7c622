namespace App
{
    /// <summary>
    /// Handles an event raised for a single file.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data holding the file.</param>
    internal delegate void FileEventHandler(object sender, Fenrorix.Util.EventArgs<Fenrorix.IO.File> e);

    /// <summary>
    /// Handles an event raised for a single download item.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data of the download.</param>
    internal delegate void ItemEventHandler(object sender, DownloadEventArgs e);
}
