using System;

namespace Fenrorix.Gmail
{
    public class GmailException : Exception
    {
        public GmailException(string message) : base(message) { }
    }
    /// <summary>
    /// Thrown when the server rejects the login, so callers can catch it apart from other mail
    /// errors.
    /// </summary>
    public class InvalidGmailLoginException : GmailException
    {
        public InvalidGmailLoginException(): base("Invalid Gmail login") { }
    }
    public class TempCodeTimeoutException : GmailException
    {
        public TempCodeTimeoutException() : base("Connecting while gmail security check have not passed, temp code timeout") { }
    }

}
