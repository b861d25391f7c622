using System;
using System.Net;

namespace Fenrorix
{
    /// <summary>
    /// A failed web request, with the request and the response (null when none came).
    /// </summary>
    public class FenrorixWebException : Exception
    {
        public FenrorixWebException(string message, HttpWebRequest request, HttpWebResponse response, Exception innerException)
            : base(message, innerException)
        {
            Request = request;
            Response = response;
        }

        public HttpWebRequest Request { get; private set; }
        public HttpWebResponse Response { get; private set; }
    }
}
