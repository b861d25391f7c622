using System;
using System.Linq;

namespace Fenrorix.SocialSecurity
{
    /// <summary>
    /// A social security number. Nine digits are kept as area, group and serial parts and
    /// written as AAA-GG-SSSS; any other text is kept as given.
    /// </summary>
    public partial struct Ssn : IEquatable<Ssn>
    {
        private readonly string text;

        public Ssn(string text)
        {
            string digits = text.Replace("-", "").Replace(" ", "");
            this.text = digits.Length == 9 && digits.All(char.IsDigit) ? digits : text.Trim();
        }

        public Ssn(string area, string group, string serial)
            : this(area + group + serial)
        {
        }

        private bool IsComplete
        {
            get { return text != null && text.Length == 9 && text.All(char.IsDigit); }
        }

        public string AreaPart
        {
            get { return IsComplete ? text.Substring(0, 3) : null; }
        }

        public string GroupPart
        {
            get { return IsComplete ? text.Substring(3, 2) : null; }
        }

        public string SerialPart
        {
            get { return IsComplete ? text.Substring(5, 4) : null; }
        }

        public override string ToString()
        {
            return IsComplete ? AreaPart + "-" + GroupPart + "-" + SerialPart : (text ?? "");
        }

        public bool Equals(Ssn other)
        {
            return ToString() == other.ToString();
        }

        public override bool Equals(object obj)
        {
            return obj is Ssn && Equals((Ssn)obj);
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
