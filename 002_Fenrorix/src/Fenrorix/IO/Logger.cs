using System;
using System.IO;

namespace Fenrorix.IO
{
    /// <summary>
    /// The program's log (Common.Logger): appends time-stamped lines to a text file.
    /// </summary>
    public partial class Logger
    {
        private readonly object sync = new object();
        private readonly string path;

        public Logger(File file)
        {
            path = file.AbsolutePath;
        }

        public void WriteLine(string text)
        {
            lock (sync)
                System.IO.File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + text + Environment.NewLine);
        }

        public void WriteLine(string format, object arg)
        {
            WriteLine(string.Format(format, arg));
        }

        /// <summary>
        /// Writes the exception, its stack trace when asked, and each inner exception.
        /// </summary>
        public void WriteLine(Exception x, bool stackTrace)
        {
            for (Exception e = x; e != null; e = e.InnerException)
            {
                WriteLine((e == x ? "" : "Caused by: ") + e.GetType().FullName + ": " + e.Message);
                if (stackTrace)
                    WriteLine(e.StackTrace);
            }
        }
    }
}
