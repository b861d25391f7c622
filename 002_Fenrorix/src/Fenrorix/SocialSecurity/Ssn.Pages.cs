using System;

namespace Fenrorix.SocialSecurity
{
    public partial struct Ssn
    {
        /// <summary>The number rewritten in its standard form (digits without separators).</summary>
        public static Ssn Normalize(Ssn ssn)
        {
            return new Ssn(ssn.ToString());
        }

        /// <summary>Returns ssn when it is a complete nine-digit number; throws otherwise.</summary>
        public static Ssn Validate(Ssn ssn)
        {
            if (!ssn.IsComplete)
                throw new FormatException("Not a valid social security number: " + ssn);
            return ssn;
        }
    }
}
