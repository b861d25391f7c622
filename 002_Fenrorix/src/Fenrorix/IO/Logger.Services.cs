using System;

namespace Fenrorix.IO
{
    public partial class Logger
    {
        /// <summary>
        /// Logs a failed service response: the exception, with its stack trace when asked.
        /// </summary>
        public void SendResponse(Exception x, bool stackTrace)
        {
            WriteLine(x, stackTrace);
        }
    }
}
