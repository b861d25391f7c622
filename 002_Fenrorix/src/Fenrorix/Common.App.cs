using System;

namespace Fenrorix
{
    /// <summary>
    /// The text helpers the converter program calls.
    /// </summary>
    public partial class Common
    {
        /// <summary>
        /// The exception's type and message, with the stack trace when asked, and the same for
        /// each inner exception.
        /// </summary>
        public static string GetDetails(Exception error, bool stackTrace)
        {
            System.Text.StringBuilder details = new System.Text.StringBuilder();
            for (Exception e = error; e != null; e = e.InnerException)
            {
                details.AppendLine(e.GetType().FullName + ": " + e.Message);
                if (stackTrace)
                    details.AppendLine(e.StackTrace);
            }
            return details.ToString();
        }

        /// <summary>
        /// The text up to its first line break.
        /// </summary>
        public static string FirstLine(string text)
        {
            int end = text.IndexOfAny(new[] { '\r', '\n' });
            return end < 0 ? text : text.Substring(0, end);
        }

        /// <summary>
        /// Text of the values the program shows: a source by its location, anything else by its
        /// own text.
        /// </summary>
        public static class Convert
        {
            public static string ToString(object value)
            {
                EdibSource source = value as EdibSource;
                return source != null ? source.Location : System.Convert.ToString(value);
            }
        }
    }
}
