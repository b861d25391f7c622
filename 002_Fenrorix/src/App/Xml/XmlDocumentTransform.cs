/*
 * Reshapes an incoming XML envelope into a new XmlDocument whose root element carries instruction
 * values as attributes and one child element per verification result. Transform walks from the
 * envelope's document element down to a response node and reads label/value pairs from an
 * instructions section into local strings. It then follows a chain of nested result sections,
 * building for each one a child with its code, optional primary and secondary values, column names
 * and keyed rows. DescendSingleChild is the helper that skips through wrapper elements with a
 * fixed child count. Malformed input of any kind ends in a null result, because the whole body
 * sits inside a catch-all.
 */
namespace App.Xml
{
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// Holds no fields, so one instance can be reused for any number of documents.
    /// </summary>
    internal class XmlDocumentTransform : IXmlTransform
    {
        /// <summary>
        /// Only reads from xmlDoc and builds all output in a separate document, returning that
        /// document on success or null on any failure.
        /// </summary>
        public XmlDocument Transform(XmlDocument xmlDoc)
        {
            XmlElement oEnvelopeNode = XmlDocumentDocumentElement.Invoke(xmlDoc);

            // The output document and its root element are created before any parsing, and later
            // elements are created through the root's OwnerDocument, so every element belongs to
            // this new document.
            XmlDocument xmlDoc2 = NewXmlDocument.Call();
            XmlElement node = XmlDocumentCreateElement.Invoke(xmlDoc2, PropertyNameTable.Get(23943));
            XmlNode newChild = XmlNodeAppendChild.Invoke(xmlDoc2, node);

            try
            {
                // Two single-node lookups from the envelope, then an indexed pick among element
                // children, then DescendSingleChild to collapse wrapper levels; an index out of
                // range anywhere on this path throws, and the catch at the end turns that into
                // null.
                XmlElement responseNode = DescendSingleChild(XmlUtilSelectElements.Call(ExtensionsSelectSingleNode.Call(ExtensionsSelectSingleNode.Call(oEnvelopeNode, PropertyNameTable.Get(24309), IntConstants.Get(7828) != 0), PropertyNameTable.Get(10588), IntConstants.Get(7832) != 0), PropertyNameTable.Get(10588))[IntConstants.Get(7836)]);
                XmlElement[] sections = XmlUtilSelectElements.Call(responseNode, PropertyNameTable.Get(10588));
                // The mode text is read once and compared against two different strings, giving
                // two independent flags that can both be false.
                string modeText = StringTrim.Invoke(XmlNodeInnerText.Invoke(ExtensionsSelectSingleNode.Call(responseNode, PropertyNameTable.Get(24642), IntConstants.Get(7840) != 0)));
                bool isFirstMode = StringEqualityOperator.Call(modeText, PropertyNameTable.Get(24645));
                bool isSecondMode = StringEqualityOperator.Call(modeText, PropertyNameTable.Get(24609));
                XmlElement instructionsNode = sections[IntConstants.Get(7844)];
                XmlElement resultsNode = sections[IntConstants.Get(7848)];

                // The instructions are flattened into one list, and the loop below reads each
                // label element together with the element at a fixed offset after it as that
                // label's value.
                List<XmlElement> userFragments = DocumentTransformer.CollectDescendants(instructionsNode);
                string strSimulation = null;
                string drugTestVerificationStatus = null;
                string traineeStatus = null;
                string registrationVerificationStatus = null;
                string verificationStatus = null;
                string importResults = null;
                string imprt = null;

                int i = IntConstants.Get(7852);
                // The loop bound checks only i, so a value index that runs past the end of the
                // list throws and makes Transform return null.
                while (i < ListOfXmlElementCount.Invoke(userFragments))
                {
                    string fragment = StringTrim.Invoke(XmlNodeInnerText.Invoke(ListOfXmlElementItem.Invoke(userFragments, i)));
                    string valueText = StringTrim.Invoke(XmlNodeInnerText.Invoke(ListOfXmlElementItem.Invoke(userFragments, i + IntConstants.Get(7856))));

                    int position = StringIndexOf.Invoke(fragment, (char)IntConstants.Get(7860));
                    // Fragments without the separator at a qualifying position are not
                    // instructions and are skipped without error.
                    if (position > IntConstants.Get(7864))
                    {
                        // The text before the separator is the instruction name; unrecognised
                        // names are ignored, and a repeated name overwrites the earlier value, so
                        // the last occurrence wins.
                        string strInstruction = StringSubstringWithLength.Invoke(fragment, IntConstants.Get(7868), position);
                        string value = StringTrim.Invoke(valueText);
                        if (StringEqualityOperator.Call(strInstruction, PropertyNameTable.Get(23958)))
                        {
                            strSimulation = value;
                        }
                        else if (StringEqualityOperator.Call(strInstruction, PropertyNameTable.Get(23975)))
                        {
                            drugTestVerificationStatus = value;
                        }
                        else if (StringEqualityOperator.Call(strInstruction, PropertyNameTable.Get(24000)))
                        {
                            traineeStatus = value;
                        }
                        else if (StringEqualityOperator.Call(strInstruction, PropertyNameTable.Get(24021)))
                        {
                            registrationVerificationStatus = value;
                        }
                        else if (StringEqualityOperator.Call(strInstruction, PropertyNameTable.Get(24044)))
                        {
                            verificationStatus = value;
                        }
                        else if (StringEqualityOperator.Call(strInstruction, PropertyNameTable.Get(24069)))
                        {
                            importResults = value;
                        }
                        else if (StringEqualityOperator.Call(strInstruction, PropertyNameTable.Get(75)))
                        {
                            imprt = value;
                        }
                    }
                    i += IntConstants.Get(7908);
                }
                // The simulation instruction is the only required one; every other instruction
                // that is missing is written below as an empty attribute instead.
                if (strSimulation == null)
                {
                    return null;
                }
                XmlAttribute attribute3 = SetAttributeAndReturnNode.Call(node, PropertyNameTable.Get(5574), strSimulation);
                XmlAttribute attribute4 = SetAttributeAndReturnNode.Call(node, PropertyNameTable.Get(5599), drugTestVerificationStatus ?? "");
                XmlAttribute attribute5 = SetAttributeAndReturnNode.Call(node, PropertyNameTable.Get(5622), traineeStatus ?? "");
                XmlAttribute attribute6 = SetAttributeAndReturnNode.Call(node, PropertyNameTable.Get(5641), registrationVerificationStatus ?? "");
                XmlAttribute attribute7 = SetAttributeAndReturnNode.Call(node, PropertyNameTable.Get(5662), verificationStatus ?? "");
                XmlAttribute attribute8 = SetAttributeAndReturnNode.Call(node, PropertyNameTable.Get(5685), importResults ?? "");
                XmlAttribute attribute9 = SetAttributeAndReturnNode.Call(node, PropertyNameTable.Get(5710), imprt ?? "");
                // Each mode flag is written as one of the same two fixed strings, so downstream
                // code sees an explicit value for both modes.
                SetAttributeAndReturnNode.Call(node, PropertyNameTable.Get(5542), isFirstMode ? PropertyNameTable.Get(5565) : PropertyNameTable.Get(24096));
                SetAttributeAndReturnNode.Call(node, PropertyNameTable.Get(5733), isSecondMode ? PropertyNameTable.Get(5565) : PropertyNameTable.Get(24096));

                // A result section is handled only while it has exactly the expected number of
                // element children (a header and a body); each pass replaces it with a section
                // nested in the body, so results form a chain that ends when the body has too few
                // children or the shape differs.
                XmlElement[] oVerificationResult = XmlUtilSelectElements.Call(resultsNode, PropertyNameTable.Get(10588));
                List<XmlElement> childVerificationResults = NewListOfXmlElement.Call();
                while (oVerificationResult != null && oVerificationResult.Length == IntConstants.Get(8012))
                {
                    XmlElement headerNode = oVerificationResult[IntConstants.Get(7912)];
                    XmlElement bodyNode = oVerificationResult[IntConstants.Get(7916)];
                    XmlElement[] oVerificationFieldData = XmlUtilSelectElements.Call(DescendSingleChild(headerNode), PropertyNameTable.Get(10588));
                    // The code comes from a fixed field of the header; the remaining fields are
                    // scanned for two prefixes.
                    string code = StringTrim.Invoke(XmlNodeInnerText.Invoke(oVerificationFieldData[IntConstants.Get(7920)]));
                    string secondaryValue = null;
                    string primaryValue = null;
                    for (int j = IntConstants.Get(7924); j < oVerificationFieldData.Length; j += IntConstants.Get(7936))
                    {
                        string field = StringTrim.Invoke(XmlNodeInnerText.Invoke(oVerificationFieldData[j]));
                        if (!StringEqualityOperator.Call(field, ""))
                        {
                            if (StringStartsWith.Invoke(field, PropertyNameTable.Get(24107)))
                            {
                                // A second field with the same prefix makes the whole transform
                                // return null rather than choosing one of the values.
                                if (primaryValue != null)
                                {
                                    return null;
                                }
                                // The prefix is cut off at a fixed offset and the remainder is
                                // trimmed.
                                primaryValue = StringTrim.Invoke(StringSubstringToEnd.Invoke(field, IntConstants.Get(7928)));
                            }
                            else if (StringStartsWith.Invoke(field, PropertyNameTable.Get(24120)))
                            {
                                if (secondaryValue != null)
                                {
                                    return null;
                                }
                                secondaryValue = StringTrim.Invoke(StringSubstringToEnd.Invoke(field, IntConstants.Get(7932)));
                            }
                        }
                    }

                    // The child is created now but only collected in the list; it is attached to
                    // the root after every result has been processed.
                    XmlElement childFragment = XmlDocumentCreateElement.Invoke(XmlNodeOwnerDocument.Invoke(node), PropertyNameTable.Get(5754));
                    ListOfXmlElementAdd.Invoke(childVerificationResults, childFragment);
                    XmlAttribute attribute10 = SetAttributeAndReturnNode.Call(childFragment, PropertyNameTable.Get(5769), code);
                    if (primaryValue != null)
                    {
                        XmlAttribute attribute11 = SetAttributeAndReturnNode.Call(childFragment, PropertyNameTable.Get(24143), primaryValue);
                    }
                    if (secondaryValue != null)
                    {
                        SetAttributeAndReturnNode.Call(childFragment, PropertyNameTable.Get(24162), secondaryValue);
                    }

                    XmlElement[] bodyChildren = XmlUtilSelectElements.Call(bodyNode, PropertyNameTable.Get(10588));
                    // bodyNode is narrowed to one of its own children, and the data, columns and
                    // rows lookups below all use this narrowed node.
                    bodyNode = bodyChildren[IntConstants.Get(7940)];
                    // The next section in the chain is taken from a different child of the same
                    // body, or null when the body has too few children, which ends the outer loop.
                    oVerificationResult = bodyChildren.Length > IntConstants.Get(7944) ? XmlUtilSelectElements.Call(bodyChildren[IntConstants.Get(7948)], PropertyNameTable.Get(10588)) : null;
                    XmlElement dataNode = ExtensionsSelectSingleNode.Call(bodyNode, PropertyNameTable.Get(12854), IntConstants.Get(7952) != 0);
                    XmlElement columnsNode = ExtensionsSelectSingleNode.Call(dataNode, PropertyNameTable.Get(24181), IntConstants.Get(7956) != 0);
                    XmlElement rowsNode = ExtensionsSelectSingleNode.Call(dataNode, PropertyNameTable.Get(12865), IntConstants.Get(7960) != 0);
                    // Column headers are the cells of one chosen row inside the columns node.
                    XmlElement[] columns = XmlUtilSelectElements.Call(XmlUtilSelectElements.Call(columnsNode, PropertyNameTable.Get(12876))[IntConstants.Get(7964)], PropertyNameTable.Get(24192));
                    XmlElement columnsElement = AppendNewChildElement.Call(childFragment, PropertyNameTable.Get(5780));
                    bool hasMarkerColumn = IntConstants.Get(7968) != 0;
                    // usedColumns remembers which header cells are non-blank; blank columns
                    // produce no column element, and their cells are skipped in every row so
                    // values line up with the emitted columns.
                    bool[] usedColumns = new bool[columns.Length];
                    for (int k = IntConstants.Get(7972); k < columns.Length; k += IntConstants.Get(7980))
                    {
                        string columnName = StringTrim.Invoke(XmlNodeInnerText.Invoke(columns[k]));
                        usedColumns[k] = StringInequalityOperator.Call(columnName, "");
                        if (usedColumns[k])
                        {
                            // The marker column is renamed in the output and switches
                            // hasMarkerColumn.
                            if (StringEqualityOperator.Call(columnName, PropertyNameTable.Get(2602)))
                            {
                                hasMarkerColumn = IntConstants.Get(7976) != 0;
                                columnName = PropertyNameTable.Get(5813);
                            }
                            XmlElement columnElement = AppendNewChildElementWithText.Call(columnsElement, PropertyNameTable.Get(5795), columnName);
                        }
                    }
                    // The presence of the marker column must agree with the first mode flag; the
                    // formatted exception thrown on a mismatch is caught below, so callers see
                    // only null.
                    if (hasMarkerColumn != isFirstMode)
                    {
                        throw NewException.Call(StringFormatTwoArguments.Call(PropertyNameTable.Get(24197), hasMarkerColumn ? PropertyNameTable.Get(11295) : PropertyNameTable.Get(11261), isFirstMode ? PropertyNameTable.Get(11295) : PropertyNameTable.Get(11261)));
                    }

                    XmlElement rowsElement = AppendNewChildElement.Call(childFragment, PropertyNameTable.Get(5892));
                    // A missing rows node still leaves an empty rows element on the child.
                    if (rowsNode != null)
                    {
                        XmlElement[] rows = XmlUtilSelectElements.Call(rowsNode, PropertyNameTable.Get(12876));
                        for (int r = IntConstants.Get(7984); r < rows.Length; r += IntConstants.Get(8008))
                        {
                            XmlElement[] cells = XmlUtilSelectElements.Call(rows[r], PropertyNameTable.Get(12881));
                            // Rows with no cells are skipped, as are rows that have exactly the
                            // checked number of cells with the checked cell blank.
                            if (cells.Length != 0)
                            {
                                if (cells.Length != IntConstants.Get(7988) || !StringEqualityOperator.Call(StringTrim.Invoke(XmlNodeInnerText.Invoke(cells[IntConstants.Get(7992)])), ""))
                                {
                                    string rowKey = null;
                                    XmlElement rowElement = AppendNewChildElement.Call(rowsElement, PropertyNameTable.Get(5907));
                                    XmlElement valuesElement = AppendNewChildElement.Call(rowElement, PropertyNameTable.Get(5975));
                                    // usedColumns is indexed by cell position, so a row with more
                                    // cells than header columns throws and the transform returns
                                    // null.
                                    for (int c = IntConstants.Get(7996); c < cells.Length; c += IntConstants.Get(8004))
                                    {
                                        if (usedColumns[c])
                                        {
                                            XmlElement cell = cells[c];
                                            XmlElement keyNode = ExtensionsSelectSingleNode.Call(cell, PropertyNameTable.Get(7990), IntConstants.Get(8000) != 0);
                                            string cellValue = StringTrim.Invoke(XmlNodeInnerText.Invoke(cell));
                                            // A cell containing the key node supplies the row's
                                            // key from one of its attributes and also copies its
                                            // text onto the row; only one key cell is allowed per
                                            // row.
                                            if (keyNode != null)
                                            {
                                                if (rowKey != null)
                                                {
                                                    return null;
                                                }
                                                rowKey = XmlAttributeValue.Invoke(XmlAttributeCollectionItemOf.Invoke(XmlElementAttributes.Invoke(keyNode), PropertyNameTable.Get(8020)));
                                                SetAttributeAndReturnNode.Call(rowElement, PropertyNameTable.Get(5769), cellValue);
                                            }
                                            XmlElement valueElement = AppendNewChildElementWithText.Call(valuesElement, PropertyNameTable.Get(5988), cellValue);
                                        }
                                    }
                                    // Every emitted row must end up with a key, otherwise the
                                    // whole result is discarded.
                                    if (rowKey == null)
                                    {
                                        return null;
                                    }
                                    XmlAttribute attribute12 = SetAttributeAndReturnNode.Call(rowElement, PropertyNameTable.Get(5918), rowKey);
                                }
                            }
                        }
                    }
                }

                // Children are appended in the order the result sections were met in the chain.
                List<XmlElement>.Enumerator enumerator = ListOfXmlElementGetEnumerator.Invoke(childVerificationResults);
                try
                {
                    while (ListOfXmlElementEnumeratorMoveNext.Call(ref enumerator))
                    {
                        XmlElement childResult = ListOfXmlElementEnumeratorCurrent.Call(ref enumerator);
                        XmlNodeAppendChild.Invoke(node, childResult);
                    }
                }
                finally
                {
                    // The enumerator is disposed in finally so it is released even if appending
                    // throws.
                    enumerator.Dispose();
                }
                return xmlDoc2;
            }
            catch
            {
                // Every exception, including the mode mismatch thrown above, becomes null, so
                // callers cannot tell a structural failure from a missing simulation value.
                return null;
            }
        }

        /// <summary>
        /// Keeps replacing element with its first element child while the number of children equals
        /// the fixed count, then returns the first element whose count differs; for a chain A→B→C
        /// where A and B have that count and C does not, the result is C.
        /// </summary>
        private static XmlElement DescendSingleChild(XmlElement element)
        {
            XmlElement[] children = XmlUtilSelectElements.Call(element, PropertyNameTable.Get(10588));
            while (children.Length == IntConstants.Get(8020))
            {
                element = children[IntConstants.Get(8016)];
                children = XmlUtilSelectElements.Call(element, PropertyNameTable.Get(10588));
            }
            return element;
        }
    }
}
