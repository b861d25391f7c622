namespace Fenrorix
{
    public static partial class Extensions
    {
        /// <summary>
        /// True for null as well as for "".
        /// </summary>
        public static bool IsEmpty(this string s)
        {
            return string.IsNullOrEmpty(s);
        }
    }
}
