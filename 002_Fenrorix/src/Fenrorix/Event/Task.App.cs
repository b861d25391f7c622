using System.Windows.Forms;
using Fenrorix.Util;

namespace Fenrorix.Event
{
    /// <summary>
    /// The completion hooks the converter program calls.
    /// </summary>
    public partial class Task
    {
        private Control synchronizingControl;

        /// <summary>
        /// Completion callbacks attached afterwards run on the control's thread.
        /// </summary>
        public void Synchronize(Control control)
        {
            synchronizingControl = control;
        }

        public bool Failed
        {
            get { return Exception != null; }
        }

        public bool Cancelled { get; private set; }

        /// <summary>
        /// Marks a cancelable task as cancelled and completes it.
        /// </summary>
        public void Cancel()
        {
            if (!Cancelable)
                return;
            Cancelled = true;
            Done();
        }

        protected void AddSynchronizedListener(System.Action listener)
        {
            Control control = synchronizingControl;
            AddCompleteListener(delegate
            {
                if (control != null && control.InvokeRequired)
                    control.BeginInvoke(listener);
                else
                    listener();
            });
        }
    }

    public partial class Task<T>
    {
        /// <summary>
        /// Calls the callback with the result once the task is complete.
        /// </summary>
        public void OnCompleted(Callback<T> callback)
        {
            AddSynchronizedListener(delegate { callback(Result); });
        }

        public void TaskDone(Callback<T> callback)
        {
            OnCompleted(callback);
        }
    }
}
