using System.IO;

namespace Fenrorix.IO
{
    public partial class File
    {
        public FileOutputStream GetOutputStream(FileMode mode)
        {
            return new FileOutputStream(new FileStream(AbsolutePath, mode, FileAccess.Write));
        }
    }
}
