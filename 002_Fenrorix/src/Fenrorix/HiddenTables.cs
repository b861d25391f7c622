// Stand-ins for the tables of hidden literals that this assembly reads and that are not in the
// sources. They hold no values: every call throws, naming the table and the index.
using System;

namespace Fenrorix
{
    public static class Locale
    {
        public static string Format(int index)
        {
            throw new NotSupportedException("Locale table is not available: index " + index);
        }
    }
}
