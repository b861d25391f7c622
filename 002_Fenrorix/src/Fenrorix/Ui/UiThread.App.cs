using System.Windows.Forms;

namespace Fenrorix.Ui
{
    public delegate void InvokeDelegate();

    /// <summary>
    /// Runs code on the UI thread: the thread that called Initialize.
    /// </summary>
    public static class UiThread
    {
        private static Control control;

        /// <summary>
        /// Binds the invoker to the calling thread, which must run the message loop.
        /// </summary>
        public static void Initialize()
        {
            control = new Control();
            control.CreateControl();
        }

        public static bool IsInitialized
        {
            get { return control != null; }
        }

        /// <summary>
        /// Runs the code on the UI thread and waits for it; on the UI thread it runs at once.
        /// </summary>
        public static void Invoke(InvokeDelegate code)
        {
            if (control.InvokeRequired)
                control.Invoke(code);
            else
                code();
        }

        /// <summary>
        /// Queues the code to the UI thread without waiting.
        /// </summary>
        public static void BeginInvoke(InvokeDelegate code)
        {
            control.BeginInvoke(code);
        }
    }
}
