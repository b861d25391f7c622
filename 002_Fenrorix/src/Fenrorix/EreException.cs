/*
 * Declares three exception types with only parameterless constructors, so they carry no message or
 * inner exception, and callers tell the conditions apart by type alone.
 */
using System;
using Wizard.UI;

using System.Windows;
using System.Windows.Forms;
using System.ServiceModel;

namespace Fenrorix
{
    public class InvalidEreStateException : Exception
    {
        public InvalidEreStateException()
        {
        }
    }

    public class TryAgainEreException : Exception
    {
        public TryAgainEreException()
        {
        }
    }

    public class EreTimedOutException : Exception
    {
        public EreTimedOutException()
        {
        }
    }
}
