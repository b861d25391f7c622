using System;

namespace Fenrorix.IO
{
    public partial class Logger
    {
        public void Write(Exception x, bool stackTrace)
        {
            WriteLine(x, stackTrace);
        }

        public void Error(Exception x, bool stackTrace)
        {
            WriteLine(x, stackTrace);
        }

        public void FineDebug(Exception x, bool stackTrace)
        {
            WriteLine(x, stackTrace);
        }

        public void FineDebug(string text)
        {
            WriteLine(text);
        }

        /// <summary>
        /// Writes the title, then every line of text with the prefix in front.
        /// </summary>
        public void WriteBlock(string text, string prefix, string title)
        {
            WriteLine(title);
            foreach (string line in text.Split('\n'))
                WriteLine(prefix + line.TrimEnd('\r'));
        }
    }
}
