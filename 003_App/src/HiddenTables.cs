// Stand-ins for the tables of hidden literals that the converter reads and that are not in the
// sources. They hold no values: every call throws, naming the table and the index.
using System;

internal static class ResourceStrings
{
    public static string GetString(int index)
    {
        throw new NotSupportedException("ResourceStrings is not available: index " + index);
    }

    public static string Get(int index)
    {
        throw new NotSupportedException("ResourceStrings is not available: index " + index);
    }
}

internal static class StringResources
{
    public static string GetString(int index)
    {
        throw new NotSupportedException("StringResources is not available: index " + index);
    }

    public static string Get(int index)
    {
        throw new NotSupportedException("StringResources is not available: index " + index);
    }

    public static string GetTranslatedValue(int index)
    {
        throw new NotSupportedException("StringResources is not available: index " + index);
    }
}

internal static class ConstantTable
{
    public static int GetConstant(int index)
    {
        throw new NotSupportedException("ConstantTable is not available: index " + index);
    }

    public static double GetDouble(int index)
    {
        throw new NotSupportedException("ConstantTable is not available: index " + index);
    }

    public static float GetFloat(int index)
    {
        throw new NotSupportedException("ConstantTable is not available: index " + index);
    }

    public static float GetFloatConstant(int index)
    {
        throw new NotSupportedException("ConstantTable is not available: index " + index);
    }

    public static float GetSingle(int index)
    {
        throw new NotSupportedException("ConstantTable is not available: index " + index);
    }
}

internal static class IntConstants
{
    public static int GetConstant(int index)
    {
        throw new NotSupportedException("IntConstants is not available: index " + index);
    }

    public static double GetDouble(int index)
    {
        throw new NotSupportedException("IntConstants is not available: index " + index);
    }

    public static double GetDoubleConstant(int index)
    {
        throw new NotSupportedException("IntConstants is not available: index " + index);
    }

    public static float GetFloat(int index)
    {
        throw new NotSupportedException("IntConstants is not available: index " + index);
    }

    public static float GetFloatConstant(int index)
    {
        throw new NotSupportedException("IntConstants is not available: index " + index);
    }

    public static float GetSingle(int index)
    {
        throw new NotSupportedException("IntConstants is not available: index " + index);
    }

    public static float GetSingleConstant(int index)
    {
        throw new NotSupportedException("IntConstants is not available: index " + index);
    }

    public static long GetLongConstant(int index)
    {
        throw new NotSupportedException("IntConstants is not available: index " + index);
    }
}
