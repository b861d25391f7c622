using System.Collections.Generic;
using System.Text;

namespace Fenrorix.Gmail
{
    public class ImapLine
    {
        public List<ImapToken> Tokens;
        public List<string> Values;
        public ImapLine()
        {
            Tokens = new List<ImapToken>();
            Values = new List<string>();
        }
        /// <summary>
        /// Counts tokens, not values, so it can differ from Values.Count.
        /// </summary>
        public int Count
        {
            get { return Tokens.Count; }
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Adds a space only between values, so an empty Values gives an empty string and two
            // values "a b".
            bool first = true;
            foreach(string s in Values)
            {
                if (first)
                    first = false;
                else
                    sb.Append(' ');
                sb.Append(s);
            }
            return sb.ToString();
        }
    }
}
