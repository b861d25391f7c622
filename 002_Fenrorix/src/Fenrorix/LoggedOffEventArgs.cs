/*
 * Carries an optional exception with a log-off event; Exception is null unless a caller sets it.
 */
using System;

namespace Fenrorix
{
    public class LoggedOffEventArgs : EventArgs
    {
        private Exception ex;

        public Exception Exception
        {
            get { return ex; }
            set { ex = value; }
        }
    }
}
