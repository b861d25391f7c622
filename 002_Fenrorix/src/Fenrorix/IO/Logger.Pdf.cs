using System;

namespace Fenrorix.IO
{
    public partial class Logger
    {
        public void Log(string format, params object[] args)
        {
            WriteLine(args.Length == 0 ? format : string.Format(format, args));
        }

        public void LogWarning(Exception x)
        {
            WriteLine(x, false);
        }

        public void LogException(Exception x, bool stackTrace)
        {
            WriteLine(x, stackTrace);
        }
    }
}
