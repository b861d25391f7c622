using System;
using System.Net;

namespace Fenrorix
{
    /// <summary>
    /// A web request the proxy refused for want of credentials (HTTP 407); the converter then asks
    /// for the proxy user name and password.
    /// </summary>
    public class FenrorixProxyAuthenticationException : FenrorixWebException
    {
        public FenrorixProxyAuthenticationException(string message, HttpWebRequest request, HttpWebResponse response, Exception innerException)
            : base(message, request, response, innerException)
        {
        }
    }
}
