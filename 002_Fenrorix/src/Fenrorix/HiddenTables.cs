// Stand-ins for the tables of hidden literals that this assembly reads and that are not in the
// sources. They hold no values: every call throws, naming the table and the index.
using System;

namespace Fenrorix
{
    internal static class Locale
    {
        public static string Format(int index)
        {
            throw new NotSupportedException("Locale table is not available: index " + index);
        }
    }
}

internal static class PropertyNameTable
{
    public static string GetString(int index)
    {
        throw new NotSupportedException("PropertyNameTable is not available: index " + index);
    }

    public static string Get(int index)
    {
        throw new NotSupportedException("PropertyNameTable is not available: index " + index);
    }
}

internal static class IntConstants
{
    public static int Get(int index)
    {
        throw new NotSupportedException("IntConstants table is not available: index " + index);
    }

    public static int GetInt(int index)
    {
        throw new NotSupportedException("IntConstants table is not available: index " + index);
    }

    public static int GetInt32(int index)
    {
        throw new NotSupportedException("IntConstants table is not available: index " + index);
    }

    public static float GetFloat(int index)
    {
        throw new NotSupportedException("IntConstants table is not available: index " + index);
    }

    public static double GetDouble(int index)
    {
        throw new NotSupportedException("IntConstants table is not available: index " + index);
    }
}
