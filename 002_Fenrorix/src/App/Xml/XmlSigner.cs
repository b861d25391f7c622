/*
 * Builds a new XML document from a source document. It creates a root element, finds a section
 * under the source root, and reads labelled cell texts from a header element into attributes on
 * that root. It keeps the result only if a flag element tests true. The rootElement field is the
 * state that Transform and ReadHeader share: Transform must create it before ReadHeader writes to
 * it, and each Transform call replaces it. The result is null when ReadHeader reports false, when
 * the flag stays unset, or when an exception escapes.
 */
namespace App.Xml {
    using System.Xml;
    using System.Windows.Forms;
    using System.Diagnostics.CodeAnalysis;

    internal partial class XmlSigner : IXmlTransform
    {
        /// <summary>
        /// Root of the document built by the current Transform call. ReadHeader adds attributes
        /// here, so the field is only meaningful after Transform assigns it.
        /// </summary>
        private XmlElement rootElement = null;

        public XmlSigner()
        {
        }

        public XmlDocument Transform(XmlDocument source)
        {
            // The root is created and attached to result before the header is read, so the
            // attributes ReadHeader sets end up inside the returned document.
            XmlDocument result = NewXmlDocument.Call();
            rootElement = XmlDocumentCreateElement.Invoke(result, PropertyNameTable.Get(23943));
            System.Xml.XmlNode appended = XmlNodeAppendChild.Invoke(result, rootElement);
            System.Xml.XmlElement sourceRoot = XmlDocumentDocumentElement.Invoke(source);
            try
            {
                System.Xml.XmlElement section = ExtensionsSelectSingleNode.Call(sourceRoot, PropertyNameTable.Get(24309), IntConstants.Get(7564) != 0);
                // The header is first looked for directly under the section. If it is absent, it
                // is looked for one level down, under the section child selected by the same key
                // that the page lookups below use.
                System.Xml.XmlElement headerSource = ExtensionsSelectSingleNode.Call(section, PropertyNameTable.Get(12854), IntConstants.Get(7568) != 0);
                if (headerSource == null)
                {
                    headerSource = ExtensionsSelectSingleNode.Call(ExtensionsSelectSingleNode.Call(section, PropertyNameTable.Get(10588), IntConstants.Get(7572) != 0), PropertyNameTable.Get(12854), IntConstants.Get(7576) != 0);
                }
                // A false result abandons the whole document, even though its root is already
                // appended.
                if (!ReadHeader(headerSource))
                {
                    return null;
                }

                // The flag starts from a stored constant. The two page lookups are tried only
                // while it is false, and the second runs only if the first left it unset.
                bool found = (byte)IntConstants.Get(7580) != 0;
                if (!found)
                {
                    try
                    {
                        // One indexed element of the selected section children is tested with
                        // BoolElementIsTrue. The empty catch means a failed selection, a null
                        // section or an index past the array end leaves found unchanged, so
                        // control falls through to the nested lookup.
                        System.Xml.XmlElement[] pages = SelectElementsWithCountInRange.Call(section, PropertyNameTable.Get(10588), IntConstants.Get(7584), IntConstants.Get(7588));
                        found = DocumentTransformer.BoolElementIsTrue(pages[IntConstants.Get(7592)]);
                    }
                    catch
                    {
                    }
                }

                if (!found)
                {
                    try
                    {
                        // The same test runs one level deeper, under the section child chosen with
                        // that key, mirroring the header fallback.
                        System.Xml.XmlElement[] nestedPages = SelectElementsWithCountInRange.Call(ExtensionsSelectSingleNode.Call(section, PropertyNameTable.Get(10588), IntConstants.Get(7596) != 0), PropertyNameTable.Get(10588), IntConstants.Get(7600), IntConstants.Get(7604));
                        found = DocumentTransformer.BoolElementIsTrue(nestedPages[IntConstants.Get(7608)]);
                    }
                    catch
                    {
                    }
                }

                // Neither lookup set the flag, so the built document is discarded.
                if (!found)
                {
                    return null;
                }
                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Walks the cells of the header's selected rows and compares each trimmed cell text
        /// against seven prefixes. The rest of the text after a fixed offset, trimmed again,
        /// becomes one of seven values. The checks run in order, so a cell counts for the first
        /// prefix it starts with. A later cell with the same prefix overwrites an earlier one: if
        /// two cells start with the third prefix, value3 keeps the second cell's tail.
        /// </summary>
        private bool ReadHeader(XmlElement element)
        {
            System.Xml.XmlElement[] rows = SelectElementsWithCountInRange.Call(element, PropertyNameTable.Get(12876), IntConstants.Get(7612), IntConstants.Get(7616));
            string value1 = null;
            string value2 = null;
            string value3 = null;
            string value4 = null;
            string value5 = null;
            string value6 = null;
            string value7 = null;
            for (int rowIndex = IntConstants.Get(7620); rowIndex < rows.Length; rowIndex += IntConstants.Get(7668))
            {
                System.Xml.XmlElement[] cells = SelectElementsWithCountInRange.Call(rows[rowIndex], PropertyNameTable.Get(12881), IntConstants.Get(7624), IntConstants.Get(7628));
                for (int cellIndex = IntConstants.Get(7632); cellIndex < cells.Length; cellIndex += IntConstants.Get(7664))
                {
                    // Trimming before the prefix tests lets a cell with leading whitespace still
                    // match.
                    string text = StringTrim.Invoke(XmlNodeInnerText.Invoke(cells[cellIndex]));
                    if (StringStartsWith.Invoke(text, PropertyNameTable.Get(10595)))
                    {
                        value1 = StringTrim.Invoke(StringSubstringToEnd.Invoke(text, IntConstants.Get(7636)));
                    }
                    else if (StringStartsWith.Invoke(text, PropertyNameTable.Get(24453)))
                    {
                        value2 = StringTrim.Invoke(StringSubstringToEnd.Invoke(text, IntConstants.Get(7640)));
                    }
                    else if (StringStartsWith.Invoke(text, PropertyNameTable.Get(24480)))
                    {
                        value3 = StringTrim.Invoke(StringSubstringToEnd.Invoke(text, IntConstants.Get(7644)));
                    }
                    else if (StringStartsWith.Invoke(text, PropertyNameTable.Get(24503)))
                    {
                        value4 = StringTrim.Invoke(StringSubstringToEnd.Invoke(text, IntConstants.Get(7648)));
                    }
                    else if (StringStartsWith.Invoke(text, PropertyNameTable.Get(24528)))
                    {
                        value5 = StringTrim.Invoke(StringSubstringToEnd.Invoke(text, IntConstants.Get(7652)));
                    }
                    else if (StringStartsWith.Invoke(text, PropertyNameTable.Get(24555)))
                    {
                        value6 = StringTrim.Invoke(StringSubstringToEnd.Invoke(text, IntConstants.Get(7656)));
                    }
                    else if (StringStartsWith.Invoke(text, PropertyNameTable.Get(24584)))
                    {
                        value7 = StringTrim.Invoke(StringSubstringToEnd.Invoke(text, IntConstants.Get(7660)));
                    }
                }
            }

            // Without the first value no attribute is written at all, and the method returns a
            // stored constant result.
            if (value1 == null)
            {
                return IntConstants.Get(7672) != 0;
            }

            // The other six values fall back to an empty string, so all seven attribute calls run
            // whenever the first value exists. A label missing from the table gives an attribute
            // with empty text instead of being left out.
            System.Xml.XmlAttribute attribute1 = SetAttributeAndReturnNode.Call(rootElement, PropertyNameTable.Get(5574), value1);
            System.Xml.XmlAttribute attribute2 = SetAttributeAndReturnNode.Call(rootElement, PropertyNameTable.Get(5599), value2 ?? "");
            SetAttributeAndReturnNode.Call(rootElement, PropertyNameTable.Get(5622), value3 ?? "");
            System.Xml.XmlAttribute attribute4 = SetAttributeAndReturnNode.Call(rootElement, PropertyNameTable.Get(5641), value4 ?? "");
            SetAttributeAndReturnNode.Call(rootElement, PropertyNameTable.Get(5662), value5 ?? "");
            System.Xml.XmlAttribute attribute6 = SetAttributeAndReturnNode.Call(rootElement, PropertyNameTable.Get(5685), value6 ?? "");
            SetAttributeAndReturnNode.Call(rootElement, PropertyNameTable.Get(5710), value7 ?? "");
            return IntConstants.Get(7676) != 0;
        }
    }
}
