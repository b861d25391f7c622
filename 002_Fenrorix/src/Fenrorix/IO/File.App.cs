namespace Fenrorix.IO
{
    /// <summary>
    /// The members the converter program calls.
    /// </summary>
    public partial class File
    {
        /// <summary>
        /// The last part of the path: the file or folder name.
        /// </summary>
        public string Name
        {
            get { return System.IO.Path.GetFileName(path.TrimEnd(System.IO.Path.DirectorySeparatorChar)); }
        }

        /// <summary>
        /// Deletes the file, or the folder with its contents.
        /// </summary>
        public void Delete()
        {
            if (System.IO.Directory.Exists(path))
                System.IO.Directory.Delete(path, true);
            else if (System.IO.File.Exists(path))
                System.IO.File.Delete(path);
        }
    }
}

namespace Fenrorix.IO
{
    public partial class File
    {
        /// <summary>
        /// The files and folders in this folder; none when it does not exist.
        /// </summary>
        public File[] GetFiles()
        {
            if (!System.IO.Directory.Exists(path))
                return new File[0];
            return System.Array.ConvertAll(System.IO.Directory.GetFileSystemEntries(path), p => new File(p));
        }

        public System.DateTime LastWriteTime
        {
            get { return System.IO.Directory.Exists(path) ? System.IO.Directory.GetLastWriteTime(path) : System.IO.File.GetLastWriteTime(path); }
        }
    }
}

namespace Fenrorix.IO
{
    public partial class File
    {
        /// <summary>
        /// The path as it was given.
        /// </summary>
        public string UserDefinedPath
        {
            get { return path; }
        }
    }
}
