/*
 * Turns a locale-named index file from an EdibSource into an SSDocumentIndex of sections and
 * entries, and converts bytes to and from hexadecimal text. LoadIndexXml passes the raw markup
 * through Tidy to get parseable XML and loads it into an XmlDocument. ConstructIndex then walks
 * that XmlDocument's doc, pages, entries and items elements, and in the context-type case it
 * orders entries with DocumentEntryComparer. Both methods read the current locale's properties
 * from LocalizationService, so they must run under the same locale.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Fenrorix.SocialSecurity;
using TidyManaged;

namespace Fenrorix
{
    public class FenrorixUtil
    {
        /// <summary>
        /// Opens the locale's index file, cleans it with Tidy, strips a leading byte-order mark and
        /// parses the result. The stream is always released in finally. The source is disposed only
        /// when loading fails, so on success the caller still owns it.
        /// </summary>
        public static XmlDocument LoadIndexXml(EdibSource source)
        {
            Stream s = null;
            try
            {
                s = source.OpenStream(LocalizationService.CurrentLocaleProperties.XmlIndexFileName);
                Document doc = Document.FromStream(s);
                doc.ShowWarnings = (int)TidyShowWarnings.TIDY_WARNINGS == 1;
                doc.Quiet = (int)TidyQuiet.TIDY_QUIET == 1;
                doc.XmlDeclaration = (int)TidyXmlDeclaration.TIDY_XML_DECL_WITH_CHARSET == 1;
                doc.Raw = (int)TidyRaw.TIDY_RAW == 1;
                doc.UpperCaseAttrs = (int)TidyUpperCaseAttrs.TIDY_UPPERCASE_ATTRS_YES == 1;
                doc.DocType = (DocTypeMode)(int)TidyDocType.TIDY_DOCTYPE_OMIT;
                doc.FixBackslash();
                string xmldoc = doc.Save();
                // Tidy's saved string can begin with U+FEFF, and LoadXml rejects text before the
                // root element, so that character is dropped first.
                if (xmldoc[0] == '\uFEFF')
                {
                    xmldoc = xmldoc.Substring(1);
                }

                var resultDoc = new XmlDocument();
                resultDoc.LoadXml(xmldoc);
                return resultDoc;
            }
            catch (COMException)
            {
                // A COM failure from Tidy and any other failure both dispose the source and
                // surface as InvalidOperationException. The original exception is not kept as the
                // inner exception.
                source.Dispose();
                throw new InvalidOperationException(string.Format("Unable to Load {0} for Source {1}", LocalizationService.CurrentLocaleProperties.XmlIndexFileName, source));
            }
            catch
            {
                source.Dispose();
                throw new InvalidOperationException("Source created for string " + source.ToString());
            }
            finally
            {
                Fenrorix.Util.Util.DisposeAndNullify(ref s);
            }
        }

        /// <summary>
        /// An absent attribute gives "", which the required-attribute check in ConstructIndex
        /// treats as missing.
        /// </summary>
        private static string GetSingleAttribute(XmlElement s, string attributeName)
        {
            if (!s.HasAttribute(attributeName))
            {
                return "";
            }
            return s.Attributes[attributeName].InnerText;
        }
            
        /// <summary>
        /// Unlike GetSingleAttribute, this returns null for an absent attribute, so ConstructIndex
        /// can tell "no ssn" apart from an ssn given as empty text.
        /// </summary>
        private static string GetSingleAttributeEmptiesNull(XmlElement s, string attributeName)
        {
            if (!s.HasAttribute(attributeName))
            {
                return null;
            }
            return s.Attributes[attributeName].InnerText;
        }

        /// <summary>
        /// Builds the index from the root's attributes and its doc elements. A null document gives
        /// null. The root must carry type and id attributes. The result is null for the
        /// mail-tracking case below or for any entry without name or displayname.
        /// </summary>
        public static SSDocumentIndex ConstructIndex(XmlDocument xmldoc, EdibSource source, bool loadPageCount, Uri baseUri = null)
        {

            if (xmldoc == null)
            {
                return null;
            }

            XmlElement root = xmldoc.DocumentElement;

            // When the root's trimmed, lower-cased type equals the locale's context expression,
            // the mail-tracking test uses the index name instead of each doc name, and the entries
            // get sorted.
            bool xmlcontext = root.Attributes["type"].Value.Trim().ToLower() == LocalizationService.CurrentLocaleProperties.ContextExpression;

            SSDocumentIndex documentIndex = new SSDocumentIndex(root.Attributes["id"].Value.Trim());


            string ssn = GetSingleAttributeEmptiesNull(root, "ssn");
            documentIndex.Ssn = ssn == null ? (Ssn?)null : new Ssn(ssn);
            

            documentIndex.Name = GetSingleAttribute(root, "name");
            documentIndex.SubmissionDate = GetSingleAttribute(root, "submissiondate");
            documentIndex.OId = GetSingleAttribute(root, "oid");
            documentIndex.DisbursementDate = GetSingleAttribute(root, "disbursementdate");
            
            /// check for required attributes
            if (string.IsNullOrEmpty(documentIndex.Name) || string.IsNullOrEmpty(documentIndex.SubmissionDate) || string.IsNullOrEmpty(documentIndex.OId) || string.IsNullOrEmpty(documentIndex.DisbursementDate))
            {
                // If any required attribute is missing, the index is returned with its attributes
                // set but no sections.
                return documentIndex;
            }

            XmlElement[] xndoc = xmldoc.DocumentElement.GetElementsByTagName("doc").Cast<XmlElement>().ToArray();

            for (int i = 0; i < xndoc.Length; i++)
            {
                XmlElement doc = xndoc[i];

                if (doc.Attributes["name"] == null)
                    throw new InvalidOperationException("<DOC> tag should contain name attribute");

                string docname = doc.Attributes["name"].InnerText.Trim();

                XmlElement[] xnpages = ((XmlElement)doc.SelectSingleNode("pages", false)).GetElementsByTagName("page").Cast<XmlElement>().ToArray();
                string[] pages = new string[xnpages.Length];

                for (int j = 0; j < pages.Length; j++)
                {
                    pages[j] = xnpages[j].InnerText;
                }


                if (xmlcontext)
                {
                    // The whole index is discarded (null) when the name equals the mail-tracking
                    // value and the second page's text equals the required doc name, compared
                    // case-insensitively after trimming.
                    if (documentIndex.Name.ToLower().Trim()==LocalizationService.CurrentLocaleProperties.RequiredResultMailtracking)
                    {
                        if (pages[1].Trim().ToLower()==LocalizationService.CurrentLocaleProperties.RequiredResultDocname.Trim().ToLower())
                            return null;
                    }

                }
                else
                {
                    if (docname.Trim().ToLower() == LocalizationService.CurrentLocaleProperties.RequiredResultMailtracking)
                    {
                        if (pages[1].Trim().ToLower() == LocalizationService.CurrentLocaleProperties.RequiredResultDocname.Trim().ToLower())
                            return null;
                    }
                }


                SSDocumentSection section = new SSDocumentSection(docname, pages);

                XmlElement[] xnentries = ((XmlElement)doc.SelectSingleNode("entries",false)).GetElementsByTagName("entry").Cast<XmlElement>().ToArray();
                
                List<SSDocumentEntry> documentEntries = new List<SSDocumentEntry>();

                for (int j = 0; j < xnentries.Length; j++)
                {
                    XmlElement entry = xnentries[j];
                    if (entry.Attributes["name"] == null || entry.Attributes["displayname"] == null)
                        return null;

                    string entryuri = entry.Attributes["name"].InnerText.Trim();
                    string entrydisplayname = entry.Attributes["displayname"].InnerText.Trim();

                    if (baseUri != null)
                        entrydisplayname = Uri.UnescapeDataString(baseUri.MakeRelativeUri(new Uri(entrydisplayname)).ToString());

                    if (Regex.IsMatch(entrydisplayname, LocalizationService.CurrentLocaleProperties.FQDNProtocol))
                        entrydisplayname = entrydisplayname.Substring(entrydisplayname.IndexOf(@"//")+2);

                    XmlElement[] xnitems = ((XmlElement)entry.SelectSingleNode("items", false)).GetElementsByTagName("item").Cast<XmlElement>().ToArray();

                    string[] items = new string[xnitems.Length];
                    for (int k = 0; k < items.Length; k++)
                    {
                        items[k] = xnitems[k].InnerText;
                    }

                    SSDocumentEntry documentEntry = new SSDocumentEntry(section, entryuri, items, entrydisplayname, source, loadPageCount);

                    documentEntries.Add(documentEntry);
                }

                if (xmlcontext)
                {
                    /// sort the xml sections ... subsections
                    documentEntries.Sort(new DocumentEntryComparer());
                }

                foreach (SSDocumentEntry e in documentEntries)
                    section.Entries.Add(e);


                documentIndex.Sections.Add(section);
            }

            return documentIndex;
        }

        /// <summary>
        /// Orders entries first by a number computed from the leading letters of their Uri, then by
        /// ordinary string comparison of the whole Uri.
        /// </summary>
        class DocumentEntryComparer : IComparer<SSDocumentEntry>
        {
            public int Compare(SSDocumentEntry x, SSDocumentEntry y)
            {
                int xn = GetAlphabeticChars(x.Uri);
                int yn = GetAlphabeticChars(y.Uri);
                if (xn != yn)
                    return xn - yn;

                return string.Compare(x.Uri, y.Uri);
            }

            /// <summary>
            /// Reads letters from the start until the first non-letter, adding (letter - 'a') as a
            /// base-10 digit each time. For example, "c" gives 2 and "ba2" gives 1*10+0 = 10, so
            /// "c" sorts before "ba2". An empty string, or one that begins with a non-letter, gives
            /// 0.
            /// </summary>
            private int GetAlphabeticChars(string s)
            {
                int result = 0;
                int i = 0;
                while (i < s.Length)
                {
                    char x = s[i++];
                    if (!char.IsLetter(x))
                        return result;
                    result = result * 10 + (x - 'a');
                }
                return result;
            }
        }

        /// <summary>
        /// Writes two uppercase hex digits per byte, high nibble first. The names are reversed:
        /// right holds the high nibble. For example, 0x3C gives right=3 and left=12, which is "3C".
        /// An empty array gives "".
        /// </summary>
        public static string ByteArrayToString(byte[] data)
        {
            StringBuilder result = new StringBuilder();
            foreach (byte b in data)
            {
                int left = b & 0x0F;
                int right = (b & 0xF0) >> 4;
                
                result.Append((char)(right < 10 ? '0' + right : 'A' + (right - 10)));
                result.Append((char)(left < 10 ? '0' + left : 'A' + (left - 10)));
            }
            return result.ToString();
        }

        /// <summary>
        /// The inverse of ByteArrayToString. It accepts upper- or lower-case hex digits, two per
        /// byte, with the first character as the high nibble. For example, "3c" gives 0x3C, and ""
        /// gives an empty array.
        /// </summary>
        public static byte[] StringToByteArray(string s)
        {
            // An odd length is rejected up front, so reading s[srcIndex + 1] in the loop always
            // stays in range.
            if (s.Length % 2 != 0)
            {
                throw new ArgumentException("string does not encode binary data");
            }

            var result = new byte[s.Length / 2];
            int srcIndex = 0;
            int destIndex = 0;
            while (srcIndex < s.Length)
            {
                char right = char.ToUpper(s[srcIndex]);
                char left = char.ToUpper(s[srcIndex + 1]);
                // Throws if either character of the pair is not 0-9 or A-F after upper-casing.
                if ((right < '0' || right > '9') && (right < 'A' || right > 'F') ||
                (left < '0' || left > '9') && (left < 'A' || left > 'F'))
                    throw new ArgumentException("string does not encode binary data");
                int rightVal = right >= 'A' && right <= 'F' ? 10 + (right - 'A') : right - '0';
                int leftVal = left >= 'A' && left <= 'F' ? 10 + (left - 'A') : left - '0';
                result[destIndex] = (byte)((rightVal << 4) | leftVal);

                srcIndex += 2;
                destIndex++;
            }
            return result;
        }
    }
}
