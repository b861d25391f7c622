// Stand-in: the iTextSharp 5 names that the library's PDF files call and that the served port
// iTextSharp.LGPLv2.Core 3.8.1 lacks. Each hands on to that port or to the XmpCore package.
// Compiled into the Fenrorix library (see 002_Fenrorix/Fenrorix.csproj), not into Stubs.
global using PRStream = iTextSharp.text.pdf.PrStream;
using System.Collections.Generic;

namespace iTextSharp.text
{
    /// <summary>The upper-case colour constants of iTextSharp 5 (C# 14 static extension members).</summary>
    public static class BaseColorCompat
    {
        extension(BaseColor)
        {
            public static BaseColor BLACK => BaseColor.Black;
            public static BaseColor BLUE => BaseColor.Blue;
            public static BaseColor GRAY => BaseColor.Gray;
            public static BaseColor RED => BaseColor.Red;
        }
    }
}

namespace iTextSharp.text.pdf
{
    public static class PdfCompat
    {
        public static void SetPdfVersion(this PdfWriter writer, char version) { writer.PdfVersion = version; }

        public static void Clear(this PdfDictionary dict)
        {
            foreach (PdfName key in new List<PdfName>(dict.Keys))
                dict.Remove(key);
        }
    }
}

namespace iTextSharp.xmp
{
    /// <summary>An XMP packet (iTextSharp 5's IXmpMeta), held by XmpCore.</summary>
    public sealed class IXmpMeta
    {
        internal readonly XmpCore.IXmpMeta Inner;

        internal IXmpMeta(XmpCore.IXmpMeta inner) { Inner = inner; }

        public void SetProperty(string schemaNs, string propName, object propValue) { Inner.SetProperty(schemaNs, propName, propValue); }
        public XmpCore.IXmpProperty GetProperty(string schemaNs, string propName) { return Inner.GetProperty(schemaNs, propName); }
        public bool GetPropertyBoolean(string schemaNs, string propName) { return Inner.GetPropertyBoolean(schemaNs, propName); }
        public bool DoesPropertyExist(string schemaNs, string propName) { return Inner.DoesPropertyExist(schemaNs, propName); }
    }

    public static class XmpMetaFactory
    {
        public static IXmpMeta Create() { return new IXmpMeta(XmpCore.XmpMetaFactory.Create()); }
        public static IXmpMeta ParseFromBuffer(byte[] buffer) { return new IXmpMeta(XmpCore.XmpMetaFactory.ParseFromBuffer(buffer)); }
        public static XmpCore.IXmpSchemaRegistry GetSchemaRegistry() { return XmpCore.XmpMetaFactory.SchemaRegistry; }

        public static string SerializeToString(IXmpMeta meta, options.SerializeOptions options)
        {
            // XmpCore puts a byte order mark in front of the packet; iTextSharp 5 gives none.
            return XmpCore.XmpMetaFactory.SerializeToString(meta.Inner, options.Inner).TrimStart('\uFEFF');
        }
    }
}

namespace iTextSharp.xmp.options
{
    public sealed class SerializeOptions
    {
        public const int SORT = XmpCore.Options.SerializeOptions.SortFlag;
        internal readonly XmpCore.Options.SerializeOptions Inner;

        public SerializeOptions(int options) { Inner = new XmpCore.Options.SerializeOptions(options); }
    }
}
