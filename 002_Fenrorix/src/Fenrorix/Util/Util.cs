using System;
using System.Threading;

namespace Fenrorix.Util
{
    public delegate void Callback<T>(T value);

    public static partial class Util
    {
        /// <summary>
        /// Starts a named background thread running body.
        /// </summary>
        public static Thread StartThread(string name, ThreadStart body)
        {
            Thread thread = new Thread(body) { Name = name, IsBackground = true };
            thread.Start();
            return thread;
        }

        public static T Min<T>(T a, T b) where T : IComparable<T>
        {
            return a.CompareTo(b) <= 0 ? a : b;
        }

        public static void DisposeAndNullify<T>(ref T value) where T : class, IDisposable
        {
            if (value != null)
                value.Dispose();
            value = null;
        }
    }

    public class Tuple<T1, T2, T3>
    {
        public Tuple(T1 item1, T2 item2, T3 item3)
        {
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
        }

        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
        public T3 Item3 { get; private set; }
    }

    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }

    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }
}
