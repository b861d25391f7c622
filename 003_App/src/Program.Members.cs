using System;
using System.Threading;
using Fenrorix.Ui;

namespace App
{
    /// <summary>
    /// The members of Program that the other files call: the UI-thread invoker, the thread
    /// starter, the busy cursor, and the version and log of the program.
    /// </summary>
    internal static partial class Program
    {
        public static bool IsShuttingDown { get; private set; }

        public static Version Version
        {
            get { return BuildInfo.AssemblyVersion; }
        }

        public static Fenrorix.IO.Logger Logger
        {
            get { return Fenrorix.Common.Logger; }
        }

        public static void Invoke(InvokeDelegate code)
        {
            UiThread.Invoke(code);
        }

        public static void BeginInvoke(InvokeDelegate code)
        {
            UiThread.BeginInvoke(code);
        }

        public static Thread StartThread(string name, ThreadStart body)
        {
            return Fenrorix.Util.Util.StartThread(name, body);
        }

        /// <summary>
        /// Shows the wait cursor on every window while busy.
        /// </summary>
        public static void SetBusy(bool busy)
        {
            System.Windows.Forms.Application.UseWaitCursor = busy;
        }
    }
}
