// Stand-in for the outside library "TidyManaged" (a managed wrapper over HTML Tidy), which no
// registry serves. Written from the project's callers (002 Fenrorix/FenrorixUtil.cs LoadIndexXml,
// Fenrorix/Misc/HtmlTidy.cs ParseToXhtml): only the members they use. It hands the work to the
// native libtidy (Debian package libtidy5deb1) and sets Tidy's options by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace TidyManaged
{
    public enum DocTypeMode { Omit, Auto, Strict, Loose, User }

    // The enums FenrorixUtil casts to int and compares with 1 to get each option's bool.
    public enum TidyShowWarnings { TIDY_WARNINGS = 1 }
    public enum TidyQuiet { TIDY_QUIET = 1 }
    public enum TidyXmlDeclaration { TIDY_XML_DECL_WITH_CHARSET = 1 }
    public enum TidyRaw { TIDY_RAW = 1 }
    public enum TidyUpperCaseAttrs { TIDY_UPPERCASE_ATTRS_YES = 1 }
    public enum TidyDocType { TIDY_DOCTYPE_OMIT = (int)DocTypeMode.Omit }

    /// <summary>One document: collects options, then parses, repairs and saves it with libtidy.</summary>
    public class Document
    {
        private const string Lib = "libtidy.so.5deb1";
        [DllImport(Lib)] private static extern IntPtr tidyCreate();
        [DllImport(Lib)] private static extern void tidyRelease(IntPtr doc);
        [DllImport(Lib)] private static extern bool tidyOptParseValue(IntPtr doc, string name, string value);
        [DllImport(Lib)] private static extern int tidyParseString(IntPtr doc, byte[] content);
        [DllImport(Lib)] private static extern int tidyCleanAndRepair(IntPtr doc);
        [DllImport(Lib)] private static extern int tidySaveString(IntPtr doc, byte[] buffer, ref uint length);

        private readonly byte[] input;
        // Named entities such as &nbsp; would stop XmlDocument.LoadXml, so entities come out numeric.
        private readonly Dictionary<string, string> options = new Dictionary<string, string>
        {
            { "char-encoding", "utf8" }, { "numeric-entities", "yes" }
        };
        private IntPtr doc;

        private Document(byte[] content)
        {
            input = new byte[content.Length + 1]; // zero-terminated for tidyParseString
            Array.Copy(content, input, content.Length);
        }

        public static Document FromString(string content) => new Document(Encoding.UTF8.GetBytes(content));

        public static Document FromStream(Stream stream)
        {
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            return new Document(buffer.ToArray());
        }

        public bool ShowWarnings { set => Set("show-warnings", value); }
        public bool Quiet { set => Set("quiet", value); }
        /// <summary>Report errors only: warnings are not shown. The cleaned markup is still written.</summary>
        public bool ErrorsOnly { set => Set("show-warnings", !value); }
        public bool TidyXhtmlOut { set => Set("output-xhtml", value); }
        public bool TidyXmlOut { set => Set("output-xml", value); }
        /// <summary>An XML declaration is written only for XML output, and the caller (LoadIndexXml)
        /// loads the result as XML: the page is read as XML too, which libtidy then writes as XML.</summary>
        public bool XmlDeclaration { set { Set("add-xml-decl", value); Set("input-xml", value); } }
        public bool UpperCaseAttrs { set => Set("uppercase-attributes", value); }
        /// <summary>Characters above 127 come out as characters, not entities. The document is
        /// UTF-8 both ways, where libtidy already does so; its own raw mode would write a character
        /// that an entity gave as one byte, which is not UTF-8.</summary>
        public bool Raw { set { } }
        public DocTypeMode DocType { set => options["doctype"] = value.ToString().ToLowerInvariant(); }

        /// <summary>Turn backslashes in URLs into forward slashes.</summary>
        public void FixBackslash() => Set("fix-backslash", true);

        private void Set(string name, bool value) => options[name] = value ? "yes" : "no";

        /// <summary>Parses the input with the options set so far, and cleans and repairs it.</summary>
        public void Clean()
        {
            if (doc != IntPtr.Zero)
                tidyRelease(doc);
            doc = tidyCreate();
            // libtidy documents that XML input keeps the case of its attribute names.
            if (options.TryGetValue("input-xml", out var xml) && xml == "yes")
                options["uppercase-attributes"] = "preserve";
            foreach (var option in options)
                if (!tidyOptParseValue(doc, option.Key, option.Value))
                    throw new ArgumentException("libtidy rejected option " + option.Key + "=" + option.Value);
            if (tidyParseString(doc, input) < 0 || tidyCleanAndRepair(doc) < 0)
                throw new InvalidOperationException("libtidy could not parse the document.");
        }

        /// <summary>Returns the cleaned document; runs Clean first if the caller did not.</summary>
        public string Save()
        {
            if (doc == IntPtr.Zero)
                Clean();
            uint length = 0;
            tidySaveString(doc, null, ref length); // reports the size needed
            var buffer = new byte[length];
            if (tidySaveString(doc, buffer, ref length) < 0)
                throw new InvalidOperationException("libtidy could not write the document.");
            tidyRelease(doc);
            doc = IntPtr.Zero;
            return Encoding.UTF8.GetString(buffer, 0, (int)length);
        }
    }
}
