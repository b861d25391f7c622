using System;
using Fenrorix.Util;

namespace Fenrorix.Event
{
    /// <summary>The result handed to the completion callback of a task that returns nothing.</summary>
    public sealed class NoTaskResult
    {
    }

    public partial class Task
    {
        public Exception Error
        {
            get { return Exception; }
        }

        /// <summary>Calls the callback once the task is complete (see Synchronize).</summary>
        public void OnCompleted(Callback<NoTaskResult> callback)
        {
            AddSynchronizedListener(delegate { callback(null); });
        }
    }
}
