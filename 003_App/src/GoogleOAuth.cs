// Google OAuth 2.0 for installed applications (the "out of band" flow): the page shows Google's
// sign-in in a browser control, Google ends on a page titled "Success code=<code>", and the code is
// exchanged for a refresh token, with which the converter later reads the passcode messages (Gmail).
using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace App
{
    internal static class GoogleOAuth
    {
        private const string RedirectUri = "urn:ietf:wg:oauth:2.0:oob";
        private const string Scope = "https://mail.google.com/";
        private const string TokenEndpoint = "https://oauth2.googleapis.com/token";

        private static string clientId;

        /// <summary>The sign-in address for the account; the client id is kept for the exchange.</summary>
        public static string MakeAuthRequestUrl(string clientId, string endpoint, string email)
        {
            GoogleOAuth.clientId = clientId;
            return endpoint + "?response_type=code&client_id=" + Uri.EscapeDataString(clientId)
                + "&redirect_uri=" + Uri.EscapeDataString(RedirectUri)
                + "&scope=" + Uri.EscapeDataString(Scope)
                + "&login_hint=" + Uri.EscapeDataString(email ?? "");
        }

        /// <summary>Exchanges the authorization code for a refresh token; throws when Google gives none.</summary>
        public static string ExchangeCodeForRefreshToken(string code)
        {
            var form = new NameValueCollection();
            form["code"] = code;
            form["client_id"] = clientId;
            form["redirect_uri"] = RedirectUri;
            form["grant_type"] = "authorization_code";
            using (var web = new WebClient())
            {
                string reply = Encoding.UTF8.GetString(web.UploadValues(TokenEndpoint, form));
                Match token = Regex.Match(reply, "\"refresh_token\"\\s*:\\s*\"([^\"]+)\"");
                if (!token.Success)
                    throw new WebException("Google returned no refresh token: " + reply);
                return token.Groups[1].Value;
            }
        }
    }
}
