namespace Fenrorix.Util
{
    public delegate void Callback();
}

namespace Fenrorix.Util
{
    public static partial class Util
    {
        /// <summary>
        /// Disposes the value, if any, ignoring what the disposal throws.
        /// </summary>
        public static void CloseQuietly(System.IDisposable value)
        {
            try
            {
                if (value != null)
                    value.Dispose();
            }
            catch
            {
            }
        }
    }
}
