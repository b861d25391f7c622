namespace Fenrorix.IO
{
    public partial class File
    {
        /// <summary>Deletes the file, or the directory with its contents.</summary>
        public void Delete()
        {
            if (System.IO.Directory.Exists(FullName))
                System.IO.Directory.Delete(FullName, true);
            else
                System.IO.File.Delete(FullName);
        }
    }
}
