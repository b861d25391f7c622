// Holders that SSPdfIndexWriter calls in place of member accesses (left by the obfuscator):
// each one hands on to the member it stands for.
using Fenrorix;
using Fenrorix.SocialSecurity;

internal static class Holder146
{
    public static int Invoke(SSDocumentEntry entry) { return entry.NaturalImageCount; }
}

internal static class Holder047
{
    public static string Invoke(SSDocumentEntry entry) { return entry.FileType; }
}

internal static class SingletonHolder0882
{
    public static string Invoke(SSDocumentEntry entry) { return entry.Fields.TryGetValue("EXHIBIT-NAME", "ExhibitName", "_EXHIBIT_NAME"); }
}

/// <summary>The first of the keys that has a value.</summary>
internal static class InstanceHolder109
{
    public static string Invoke(SSDocumentEntry.FieldsCollection fields, string[] keys)
    {
        foreach (string key in keys)
            if (fields[key] != null)
                return key;
        return null;
    }
}

internal static class SingletonHolder1104
{
    public static string Invoke(string value) { return SSPdfWriter.ApplyAbbreviations(value); }
}

internal static class SingletonHolder0902
{
    public static string Invoke(SSDocumentEntry.FieldsCollection fields, string[] keys) { return fields.TryGetValue(keys); }
}

internal static class SingletonHolder0812
{
    public static string Invoke(string text) { return text.Trim(); }
}

internal static class Holder014
{
    public static string Invoke(SSDocumentIndex index) { return index.ClaimantName; }
}

internal static class StaticHolder138
{
    public static string Invoke(string name) { return Common.MapToDemoClaimantName(name); }
}

internal static class InstanceHolder137
{
    public static Ssn? Invoke(SSDocumentIndex index) { return index.Ssn; }
}

internal static class DefaultHolder019
{
    public static Ssn Invoke(ref Ssn? ssn) { return ssn.GetValueOrDefault(); }
}

internal static class StaticHolder081
{
    public static Ssn Invoke(Ssn ssn) { return Common.MapToDemoSsn(ssn); }
}

internal static class SingletonHolder145
{
    public static string Invoke(SSDocumentIndex index) { return index.ClaimType; }
}

internal static class SingletonHolder12
{
    public static string Invoke(SSDocumentIndex index) { return index.LastChange; }
}

internal static class SingletonHolder38
{
    public static string Invoke(SSDocumentIndex index) { return index.LastInsured; }
}

internal static class SingletonHolder1204
{
    public static string Invoke(SSDocumentIndex index) { return index.AllegedOnset; }
}

internal static class Sentinel102
{
    public static string Invoke(SSDocumentIndex index) { return index.Application; }
}

internal static class SharedHolder032
{
    public static void Invoke(FenrorixPdfDocument doc, float width, float height, string pageType, string pageId, string exhibit)
    {
        doc.NewPage(width, height, pageType, pageId, exhibit);
    }
}
