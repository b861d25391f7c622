/*
 * Defines one event-handler signature whose arguments carry a file.
 */
namespace App
{
    using System;
    using Fenrorix.Util;

    /// <summary>
    /// Handlers receive the sender and event arguments wrapping the file.
    /// </summary>
    internal delegate void FileLoadedHandler(object sender, EventArgs<Fenrorix.IO.File> e);
}
