using System;
using System.IO;

namespace Fenrorix.IO
{
    /// <summary>
    /// A path object: names a file or folder that may or may not exist. Environment variables
    /// such as %WINDIR% are expanded, and backslashes become the platform's separator.
    /// </summary>
    public partial class File : IDisposable
    {
        public static readonly File Null = new File();

        private readonly string path;
        private bool disposed;

        public File()
        {
        }

        public File(string path)
        {
            if (path == null)
                throw new ArgumentNullException("path");
            this.path = Environment.ExpandEnvironmentVariables(path).Replace('\\', Path.DirectorySeparatorChar);
        }

        public File(File parent, string child)
            : this(Path.Combine(parent.path, child.Replace('\\', Path.DirectorySeparatorChar)))
        {
        }

        public File(string parent, string child)
            : this(new File(parent), child)
        {
        }

        public bool IsNull
        {
            get { return path == null; }
        }

        public bool IsDisposed
        {
            get { return disposed; }
        }

        public string AbsolutePath
        {
            get { return IsNull ? null : Path.GetFullPath(path); }
        }

        public string FullName
        {
            get { return AbsolutePath; }
        }

        public File AbsoluteFile
        {
            get { return new File(AbsolutePath); }
        }

        public File ParentFile
        {
            get { return new File(Path.GetDirectoryName(AbsolutePath)); }
        }

        public bool Exists
        {
            get { return !IsNull && (System.IO.File.Exists(path) || Directory.Exists(path)); }
        }

        public void MkDirs()
        {
            Directory.CreateDirectory(AbsolutePath);
        }

        /// <summary>
        /// Deletes the files of this folder and, when recursive, its subfolders; the folder stays.
        /// </summary>
        public void DeleteContents(bool recursive)
        {
            if (!Directory.Exists(path))
                return;
            foreach (string file in Directory.GetFiles(path))
                System.IO.File.Delete(file);
            if (recursive)
                foreach (string dir in Directory.GetDirectories(path))
                    Directory.Delete(dir, true);
        }

        /// <summary>
        /// Creates an empty temporary file named after the template, with the given extension.
        /// </summary>
        public static void NewTempFile(out File file, File template, string extension)
        {
            string name = Path.GetFileNameWithoutExtension(template.path) + "-" + Guid.NewGuid().ToString("N") + extension;
            file = new File(Path.Combine(Path.GetTempPath(), name));
            System.IO.File.WriteAllBytes(file.path, new byte[0]);
        }

        /// <summary>
        /// A temporary file that is deleted when disposed.
        /// </summary>
        public static File CreateTemporary()
        {
            return new File(Path.GetTempFileName());
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            if (System.IO.File.Exists(path))
                System.IO.File.Delete(path);
        }

        public bool Equals(File other)
        {
            return other != null && string.Equals(AbsolutePath, other.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as File);
        }

        public override int GetHashCode()
        {
            return IsNull ? 0 : AbsolutePath.ToLowerInvariant().GetHashCode();
        }

        public override string ToString()
        {
            return path;
        }
    }
}
