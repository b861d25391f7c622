using System.IO;

namespace Fenrorix.IO
{
    public partial class File
    {
        /// <summary>
        /// The file name without folder and extension, e.g. "report" for "/tmp/report.pdf".
        /// </summary>
        public string NameWithoutExtension()
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>
        /// The absolute path of the folder that holds this file.
        /// </summary>
        public string Folder()
        {
            return Path.GetDirectoryName(AbsolutePath);
        }

        /// <summary>
        /// Deletes the file.
        /// </summary>
        public void Destroy()
        {
            System.IO.File.Delete(path);
        }
    }
}
