using Fenrorix.Util;

namespace Fenrorix.Ui
{
    /// <summary>
    /// An error report the user chose to send: the program's attributes and the message. The
    /// program registers where reports go.
    /// </summary>
    public class ErrorReport
    {
        private static Callback<ErrorReport> handler;

        public ErrorReport(string attributes, string message)
        {
            Attributes = attributes;
            Message = message;
        }

        public string Attributes { get; private set; }
        public string Message { get; private set; }

        public static void SetHandler(Callback<ErrorReport> reportHandler)
        {
            handler = reportHandler;
        }

        /// <summary>
        /// Hands the report to the registered handler, if any.
        /// </summary>
        public void Submit()
        {
            if (handler != null)
                handler(this);
        }
    }
}
