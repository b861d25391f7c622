using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Fenrorix.Misc;

namespace Fenrorix.Gmail
{
    /// <summary>
    /// Reads the one-time code from the newest mail of today in the inbox, over IMAP. The server,
    /// port and account are set by the caller; GmailToken is the OAuth access token that signs in
    /// with XOAUTH2. The code is the first group of six digits in the mail's text, the length the
    /// passcode form expects.
    /// </summary>
    public class GmailMonitor : IDisposable
    {
        private readonly ImapParser parser = new ImapParser();
        private ImapConnection connection;

        public string Host { get; set; }
        public int Port { get; set; }
        public bool Ssl { get; set; } = true;
        public string UserName { get; set; }
        public string GmailToken { get; set; }

        /// <summary>
        /// Null when no mail came today or the newest holds no code. A newest mail older than
        /// maxAgeMinutes throws TempCodeTimeoutException; a refused sign-in throws
        /// InvalidGmailLoginException.
        /// </summary>
        public string GetTodaysTempCode(int maxAgeMinutes)
        {
            if (connection == null)
            {
                ImapConnection imap = new ImapConnection(Host, Port, Ssl);
                string auth = "user=" + UserName + "\u0001auth=Bearer " + GmailToken + "\u0001\u0001";
                if (!IsOk(imap.Command("AUTHENTICATE XOAUTH2 " + Convert.ToBase64String(Encoding.ASCII.GetBytes(auth)))))
                {
                    imap.Dispose();
                    throw new InvalidGmailLoginException();
                }
                connection = imap;
            }
            Expect(connection.Command("SELECT INBOX"));
            string search = connection.Command("SEARCH SINCE " + DateTime.Now.ToString("d-MMM-yyyy", CultureInfo.InvariantCulture));
            string newest = null;
            foreach (ImapLine line in parser.Parse(search))
                if (line.Values.Count > 2 && line.Values[0] == "*" && line.Values[2] == "SEARCH")
                    foreach (string value in Atoms(line))
                        newest = value;
            if (newest == null || newest == "SEARCH")
                return null;
            string fetch = Expect(connection.Command("FETCH " + newest + " (INTERNALDATE BODY[TEXT])"));
            List<string> atoms = Atoms(parser.Parse(fetch)[0]);
            DateTime date = DateTime.ParseExact(atoms[atoms.IndexOf("INTERNALDATE") + 1].Trim(), "d-MMM-yyyy HH:mm:ss zzz", CultureInfo.InvariantCulture);
            if (DateTime.Now - date > TimeSpan.FromMinutes(maxAgeMinutes))
                throw new TempCodeTimeoutException();
            Match code = Regex.Match(atoms[atoms.IndexOf("TEXT") + 1], @"(?<!\d)\d{6}(?!\d)");
            return code.Success ? code.Value : null;
        }

        /// <summary>
        /// The atoms of the line: its values without spaces and brackets.
        /// </summary>
        private static List<string> Atoms(ImapLine line)
        {
            List<string> atoms = new List<string>();
            for (int i = 0; i < line.Count; i++)
                if (line.Tokens[i] == ImapToken.Atom)
                    atoms.Add(line.Values[i]);
            return atoms;
        }

        /// <summary>
        /// True when the tagged status line that ends the reply says OK.
        /// </summary>
        private bool IsOk(string reply)
        {
            List<ImapLine> lines = parser.Parse(reply);
            List<string> status = Atoms(lines[lines.Count - 1]);
            return status.Count > 1 && status[1] == "OK";
        }

        private string Expect(string reply)
        {
            if (!IsOk(reply))
                throw new GmailException(reply);
            return reply;
        }

        public void Dispose()
        {
            if (connection != null)
            {
                connection.Command("LOGOUT");
                connection.Dispose();
                connection = null;
            }
        }
    }

    public class GmailMonitorException : Exception
    {
        public GmailMonitorException(string message) : base(message) { }
    }
}
