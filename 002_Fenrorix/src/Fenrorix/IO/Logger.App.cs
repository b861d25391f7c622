using System;

namespace Fenrorix.IO
{
    /// <summary>
    /// The names under which the converter program writes to the log.
    /// </summary>
    public partial class Logger
    {
        public void LogMessage(string text)
        {
            WriteLine(text);
        }

        public void LogMessage(string format, object[] args)
        {
            WriteLine(string.Format(format, args));
        }

        public void Log(string text)
        {
            WriteLine(text);
        }

        public void Log(Exception x, bool stackTrace)
        {
            WriteLine(x, stackTrace);
        }
    }
}

namespace Fenrorix.IO
{
    public partial class Logger
    {
        /// <summary>
        /// The log file.
        /// </summary>
        public File File
        {
            get { return new File(path); }
        }
    }
}

namespace Fenrorix.IO
{
    public partial class Logger
    {
        public void Info(string format, object[] args)
        {
            WriteLine(string.Format(format, args));
        }
    }
}
