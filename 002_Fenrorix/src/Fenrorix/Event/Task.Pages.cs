using System;
using System.Windows.Forms;
using Fenrorix.Util;

namespace Fenrorix.Event
{
    /// <summary>The result handed to the completion callback of a task that returns nothing.</summary>
    public sealed class NoTaskResult
    {
    }

    public partial class Task
    {
        private Control owner;

        /// <summary>True when the task completed with an error.</summary>
        public bool Failed
        {
            get { return Exception != null; }
        }

        public Exception Error
        {
            get { return Exception; }
        }

        /// <summary>Completion callbacks run on owner's thread.</summary>
        public void SetOwner(Control owner)
        {
            this.owner = owner;
        }

        /// <summary>Calls callback once the task is complete (at once if it already is).</summary>
        public void Execute(Callback<NoTaskResult> callback)
        {
            AddCompleteListener(() => OnOwnerThread(() => callback(null)));
        }

        protected void OnOwnerThread(Action action)
        {
            if (owner != null && owner.InvokeRequired)
                owner.Invoke(action);
            else
                action();
        }
    }

    public partial class Task<T>
    {
        /// <summary>Calls callback with the result once the task is complete.</summary>
        public void Execute(Callback<T> callback)
        {
            AddCompleteListener(() => OnOwnerThread(() => callback(Result)));
        }
    }
}
