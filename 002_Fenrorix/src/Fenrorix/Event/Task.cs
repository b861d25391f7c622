using System;
using System.Collections.Generic;

namespace Fenrorix.Event
{
    /// <summary>
    /// A unit of work that completes once, with or without an error.
    /// </summary>
    public partial interface ITask
    {
        void AddCompleteListener(Action listener);
        bool Complete { get; }
        Exception Exception { get; }
    }

    /// <summary>
    /// Work done on another thread: Done marks it complete and calls the listeners, once.
    /// </summary>
    public partial class Task : ITask
    {
        private readonly object sync = new object();
        private readonly List<Action> listeners = new List<Action>();

        public Task(string name, bool cancelable)
        {
            Name = name;
            Cancelable = cancelable;
        }

        public string Name { get; private set; }
        public bool Cancelable { get; private set; }
        public bool Complete { get; private set; }
        public Exception Exception { get; private set; }

        public void SetError(Exception error)
        {
            Exception = error;
        }

        public void AddCompleteListener(Action listener)
        {
            lock (sync)
            {
                if (!Complete)
                {
                    listeners.Add(listener);
                    return;
                }
            }
            listener();
        }

        public void Done()
        {
            Action[] toCall;
            lock (sync)
            {
                if (Complete)
                    return;
                Complete = true;
                toCall = listeners.ToArray();
                listeners.Clear();
            }
            foreach (Action listener in toCall)
                listener();
        }
    }

    public partial class Task<T> : Task
    {
        public Task(string name, bool cancelable, object owner)
            : base(name, cancelable)
        {
        }

        public T Result { get; private set; }

        public void SetResult(T result)
        {
            Result = result;
        }
    }
}
