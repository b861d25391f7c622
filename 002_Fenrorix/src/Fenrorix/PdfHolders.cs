// Holders that SSPdfIndexWriter calls in place of member accesses (left by the obfuscator):
// each one hands on to the member it stands for.
using Fenrorix;
using Fenrorix.SocialSecurity;

internal static class SSDocumentEntryNaturalImageCount
{
    public static int Invoke(SSDocumentEntry entry) { return entry.NaturalImageCount; }
}

internal static class SSDocumentEntryFileType
{
    public static string Invoke(SSDocumentEntry entry) { return entry.FileType; }
}

internal static class GetEntryExhibitName
{
    public static string Invoke(SSDocumentEntry entry) { return entry.Fields.TryGetValue("EXHIBIT-NAME", "ExhibitName", "_EXHIBIT_NAME"); }
}

/// <summary>The first of the keys that has a value.</summary>
internal static class FindFirstKeyWithValue
{
    public static string Invoke(SSDocumentEntry.FieldsCollection fields, string[] keys)
    {
        foreach (string key in keys)
            if (fields[key] != null)
                return key;
        return null;
    }
}

internal static class SSPdfWriterApplyAbbreviations
{
    public static string Invoke(string value) { return SSPdfWriter.ApplyAbbreviations(value); }
}

internal static class FieldsCollectionTryGetValue
{
    public static string Invoke(SSDocumentEntry.FieldsCollection fields, string[] keys) { return fields.TryGetValue(keys); }
}

internal static class StringTrim
{
    public static string Invoke(string text) { return text.Trim(); }
}

internal static class SSDocumentIndexClaimantName
{
    public static string Invoke(SSDocumentIndex index) { return index.ClaimantName; }
}

internal static class CommonMapToDemoClaimantName
{
    public static string Invoke(string name) { return Common.MapToDemoClaimantName(name); }
}

internal static class SSDocumentIndexSsn
{
    public static Ssn? Invoke(SSDocumentIndex index) { return index.Ssn; }
}

internal static class NullableSsnGetValueOrDefault
{
    public static Ssn Invoke(ref Ssn? ssn) { return ssn.GetValueOrDefault(); }
}

internal static class CommonMapToDemoSsn
{
    public static Ssn Invoke(Ssn ssn) { return Common.MapToDemoSsn(ssn); }
}

internal static class SSDocumentIndexClaimType
{
    public static string Invoke(SSDocumentIndex index) { return index.ClaimType; }
}

internal static class SSDocumentIndexLastChange
{
    public static string Invoke(SSDocumentIndex index) { return index.LastChange; }
}

internal static class SSDocumentIndexLastInsured
{
    public static string Invoke(SSDocumentIndex index) { return index.LastInsured; }
}

internal static class SSDocumentIndexAllegedOnset
{
    public static string Invoke(SSDocumentIndex index) { return index.AllegedOnset; }
}

internal static class SSDocumentIndexApplication
{
    public static string Invoke(SSDocumentIndex index) { return index.Application; }
}

internal static class FenrorixPdfDocumentNewPage
{
    public static void Invoke(FenrorixPdfDocument doc, float width, float height, string pageType, string pageId, string exhibit)
    {
        doc.NewPage(width, height, pageType, pageId, exhibit);
    }
}
