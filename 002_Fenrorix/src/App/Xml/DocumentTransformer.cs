/*
 * Builds a new XmlDocument from a source XmlDocument. Labelled values gathered under one selected
 * node become attributes on a new root element. Each group under a selected source element then
 * becomes an entry element holding header values, column headings and rows. Entries are held in a
 * list and appended to the root only after every group succeeds. The method returns null when data
 * is missing or repeated, and throws when the draft flag read from the column headings disagrees
 * with sentAsDraft.
 */
using System.Collections.Generic;
using System.Xml;

namespace App.Xml
{
    internal class DocumentTransformer
	{
		/// <summary>
		/// Returns the new document, or null as soon as any required value is missing or
		/// duplicated, so callers must handle null before use.
		/// </summary>
		public static XmlDocument TransformDocument(XmlDocument src, bool sentAsDraft)
		{
			XmlDocument result = NewXmlDocument.Call();
			// The root element is created and attached to the result at once; every later
			// attribute and entry goes onto this same element.
			XmlElement invoice = XmlDocumentCreateElement.Invoke(result, PropertyNameTable.Get(23943));
			XmlNode ublInvoice = XmlNodeAppendChild.Invoke(result, invoice);
			// One child element, chosen by index, of a single node selected from src is searched
			// recursively; the matching elements, in document order, form a flat list of label and
			// value elements.
			List<XmlElement> lines = CollectDescendants(XmlUtilSelectElements.Call(XmlDocumentSelectSingleNode.Call(src,
						PropertyNameTable.Get(10396)), PropertyNameTable.Get(10588))[IntConstants.Get(7184)]);
            string tel = null;
            string faks = null;
            string email = null;
            string web = null;
            string vergiDairesi = null;
            string vkn = null;
			string bulunduguMahalle = null;

			// Each pass reads the element at i as a label and the element at a fixed offset after
			// i as its value.
			for (int i = IntConstants.Get(7188); i < ListOfXmlElementCount.Invoke(lines); i += IntConstants.Get(7244))
			{
				string fields = StringTrim.Invoke(XmlNodeInnerText.Invoke(ListOfXmlElementItem.Invoke(lines, i)));
				string rawValue = StringTrim.Invoke(XmlNodeInnerText.Invoke(ListOfXmlElementItem.Invoke(lines, i + IntConstants.Get(7192))));
				// A label is used only when its separator character appears after a minimum
				// position; the text before the separator names the field, and unmatched names are
				// ignored.
				int separator = StringIndexOf.Invoke(fields, (char)IntConstants.Get(7196));
				if (separator > IntConstants.Get(7200))
				{
					string degistirilecekAlan = StringSubstringWithLength.Invoke(fields, IntConstants.Get(7204), separator);
					string degistirilecekDeger = StringTrim.Invoke(rawValue);
					// A later label with the same name overwrites the earlier value, so the last
					// occurrence wins.
					if (StringEqualityOperator.Call(degistirilecekAlan, PropertyNameTable.Get(23958)))
						tel = degistirilecekDeger;
					else if (StringEqualityOperator.Call(degistirilecekAlan, PropertyNameTable.Get(23975)))
						faks = degistirilecekDeger;
					else if (StringEqualityOperator.Call(degistirilecekAlan, PropertyNameTable.Get(24000)))
						email = degistirilecekDeger;
					else if (StringEqualityOperator.Call(degistirilecekAlan, PropertyNameTable.Get(24021)))
						web = degistirilecekDeger;
					else if (StringEqualityOperator.Call(degistirilecekAlan, PropertyNameTable.Get(24044)))
						vergiDairesi = degistirilecekDeger;
					else if (StringEqualityOperator.Call(degistirilecekAlan, PropertyNameTable.Get(24069)))
						vkn = degistirilecekDeger;
					else if (StringEqualityOperator.Call(degistirilecekAlan, PropertyNameTable.Get(75)))
						bulunduguMahalle = degistirilecekDeger;
				}
			}

			// The tel value is the only one required; the other fields fall back to empty-string
			// attributes below.
			if (tel == null)
				return null;

            SetAttributeAndReturnNode.Call(invoice, PropertyNameTable.Get(5574), tel);
			SetAttributeAndReturnNode.Call(invoice, PropertyNameTable.Get(5599), faks ?? "");
			SetAttributeAndReturnNode.Call(invoice, PropertyNameTable.Get(5622), email ?? "");
			SetAttributeAndReturnNode.Call(invoice, PropertyNameTable.Get(5641), web ?? "");
			SetAttributeAndReturnNode.Call(invoice, PropertyNameTable.Get(5662), vergiDairesi ?? "");
			SetAttributeAndReturnNode.Call(invoice, PropertyNameTable.Get(5685), vkn ?? "");
			SetAttributeAndReturnNode.Call(invoice, PropertyNameTable.Get(5710), bulunduguMahalle ?? "");
			// The draft attribute records sentAsDraft, while the next attribute is always written
			// with one fixed value.
			SetAttributeAndReturnNode.Call(invoice, PropertyNameTable.Get(5542), sentAsDraft ? PropertyNameTable.Get(5565) : PropertyNameTable.Get(24096));
			SetAttributeAndReturnNode.Call(invoice, PropertyNameTable.Get(5733), PropertyNameTable.Get(24096));

			// sentAsDraft chooses which of two element paths supplies the source root, and one
			// match is taken by index.
			XmlElement sourceRoot = ListOfXmlElementItem.Invoke(ExtensionsSelectElementsInDocument.Call(src, sentAsDraft ? PropertyNameTable.Get(10639) : PropertyNameTable.Get(10614)),
				IntConstants.Get(7248));
			// Conversion stops with null unless BoolElementIsTrue accepts the source root; its
			// result for a missing root comes from a constant.
			if (!BoolElementIsTrue(sourceRoot))
				return null;

			XmlElement[] groups = SelectElementsWithMinimumCount.Call(sourceRoot, PropertyNameTable.Get(10588), IntConstants.Get(7252));
			List<XmlElement> created = NewListOfXmlElement.Call();

			for (int g = IntConstants.Get(7256); g < groups.Length; g += IntConstants.Get(7360))
			{
				// Each group's inner element is split by index into a header part and a body part.
				XmlElement[] parts = SelectElementsWithMinimumCount.Call(ExtensionsSelectSingleNode.Call(groups[g], PropertyNameTable.Get(10588), IntConstants.Get(7260) != 0),
					PropertyNameTable.Get(10588), IntConstants.Get(7264));
				XmlElement headerPart = parts[IntConstants.Get(7268)];
				XmlElement bodyPart = parts[IntConstants.Get(7272)];
				XmlElement[] headerFields = XmlUtilSelectElements.Call(headerPart, PropertyNameTable.Get(10588));
				// The group name is the trimmed text of an element found inside the first header
				// field.
				string groupName = StringTrim.Invoke(XmlNodeInnerText.Invoke(ListOfXmlElementItem.Invoke(
					ExtensionsSelectElementsInElement.Call(headerFields[IntConstants.Get(7276)], PropertyNameTable.Get(7990)), IntConstants.Get(7280))));
				string secondValue = null;
				string firstValue = null;

				// Blank header fields are skipped. A field starting with either prefix yields the
				// trimmed text after a fixed offset, and a second field with the same prefix
				// aborts the whole conversion with null.
				for (int f = IntConstants.Get(7284); f < headerFields.Length; f += IntConstants.Get(7296))
				{
					string text = StringTrim.Invoke(XmlNodeInnerText.Invoke(headerFields[f]));
					if (!StringEqualityOperator.Call(text, ""))
					{
						if (StringStartsWith.Invoke(text, PropertyNameTable.Get(24107)))
						{
							if (firstValue != null)
								return null;
							firstValue = StringTrim.Invoke(StringSubstringToEnd.Invoke(text, IntConstants.Get(7288)));
						}
						else if (StringStartsWith.Invoke(text, PropertyNameTable.Get(24120)))
						{
							if (secondValue != null)
								return null;
							secondValue = StringTrim.Invoke(StringSubstringToEnd.Invoke(text, IntConstants.Get(7292)));
						}
					}
				}

				// The entry belongs to the output document but is only collected here; it is
				// attached to the root after all groups pass.
				XmlElement entry = XmlDocumentCreateElement.Invoke(XmlNodeOwnerDocument.Invoke(invoice), PropertyNameTable.Get(5754));
				ListOfXmlElementAdd.Invoke(created, entry);
				SetAttributeAndReturnNode.Call(entry, PropertyNameTable.Get(5769), groupName);
				if (firstValue != null)
					SetAttributeAndReturnNode.Call(entry, PropertyNameTable.Get(24143), firstValue);
				if (secondValue != null)
					SetAttributeAndReturnNode.Call(entry, PropertyNameTable.Get(24162), secondValue);

				XmlElement body = ListOfXmlElementItem.Invoke(ExtensionsSelectElementsInElement.Call(bodyPart, PropertyNameTable.Get(12854)), IntConstants.Get(7300));
				// Column headings come from one child row of the column source, while the row
				// source may be absent.
				XmlElement columnsSource = ExtensionsSelectSingleNode.Call(body, PropertyNameTable.Get(24181), IntConstants.Get(7304) != 0);
				XmlElement rowsSource = ExtensionsSelectSingleNode.Call(body, PropertyNameTable.Get(12865), IntConstants.Get(7308) != 0);
				XmlElement[] columns = XmlUtilSelectElements.Call(XmlUtilSelectElements.Call(columnsSource, PropertyNameTable.Get(12876))[IntConstants.Get(7312)],
					PropertyNameTable.Get(24192));
				XmlElement columnsTarget = AppendNewChildElement.Call(entry, PropertyNameTable.Get(5780));
				// isDraft starts from a constant and changes only when a heading matches one
				// specific name. That heading is then written out under a different name.
				bool isDraft = IntConstants.Get(7316) != 0;
				// usedColumns marks non-blank headings by position; cells at unmarked positions
				// are dropped from every row.
				bool[] usedColumns = new bool[columns.Length];

				for (int c = IntConstants.Get(7320); c < columns.Length; c += IntConstants.Get(7328))
				{
					string columnName = StringTrim.Invoke(XmlNodeInnerText.Invoke(columns[c]));
					usedColumns[c] = StringInequalityOperator.Call(columnName, "");
					if (usedColumns[c])
					{
						if (StringEqualityOperator.Call(columnName, PropertyNameTable.Get(2602)))
						{
							isDraft = IntConstants.Get(7324) != 0;
							columnName = PropertyNameTable.Get(5813);
						}
						AppendNewChildElementWithText.Call(columnsTarget, PropertyNameTable.Get(5795), columnName);
					}
				}

				// A group whose headings imply a different draft state than sentAsDraft throws
				// instead of returning null, with both states formatted into the message.
				if (isDraft != sentAsDraft)
				{
					throw NewException.Call(StringFormatTwoArguments.Call(PropertyNameTable.Get(24197),
						isDraft ? PropertyNameTable.Get(11295) : PropertyNameTable.Get(11261),
						sentAsDraft ? PropertyNameTable.Get(11295) : PropertyNameTable.Get(11261)));
				}

				XmlElement rowsTarget = AppendNewChildElement.Call(entry, PropertyNameTable.Get(5892));
				// Without a row source, the entry keeps an empty rows element.
				if (rowsSource != null)
				{
					XmlElement[] rows = XmlUtilSelectElements.Call(rowsSource, PropertyNameTable.Get(12876));
					for (int r = IntConstants.Get(7332); r < rows.Length; r += IntConstants.Get(7356))
					{
						XmlElement[] cells = XmlUtilSelectElements.Call(rows[r], PropertyNameTable.Get(12881));
						// Rows with no cells are skipped, as is a row whose cell count equals a
						// set value and whose checked cell is blank.
						if (cells.Length != 0)
						{
							if (cells.Length == IntConstants.Get(7336))
							{
								if (StringEqualityOperator.Call(StringTrim.Invoke(XmlNodeInnerText.Invoke(cells[IntConstants.Get(7340)])), ""))
									continue;
							}
							string rowKey = null;
							XmlElement row = AppendNewChildElement.Call(rowsTarget, PropertyNameTable.Get(5907));
							XmlElement rowValues = AppendNewChildElement.Call(row, PropertyNameTable.Get(5975));
							for (int v = IntConstants.Get(7344); v < cells.Length; v += IntConstants.Get(7352))
							{
								if (usedColumns[v])
								{
									XmlElement cell = cells[v];
									// A cell containing a link element supplies the row key from
									// an attribute of that link and the row's name from the cell
									// text. The cell text is still added as an ordinary value.
									XmlElement link = ExtensionsSelectSingleNode.Call(cell, PropertyNameTable.Get(7990), IntConstants.Get(7348) != 0);
									string cellText = StringTrim.Invoke(XmlNodeInnerText.Invoke(cell));
									if (link != null)
									{
										// Each row must have exactly one link cell: a second one
										// returns null here, and none returns null after the loop.
										if (rowKey != null)
											return null;
										rowKey = XmlAttributeValue.Invoke(XmlAttributeCollectionItemOf.Invoke(XmlElementAttributes.Invoke(link), PropertyNameTable.Get(8020)));
										SetAttributeAndReturnNode.Call(row, PropertyNameTable.Get(5769), cellText);
									}
									AppendNewChildElementWithText.Call(rowValues, PropertyNameTable.Get(5988), cellText);
								}
							}
							if (rowKey == null)
								return null;
							SetAttributeAndReturnNode.Call(row, PropertyNameTable.Get(5918), rowKey);
						}
					}
				}
			}

			// Entries are appended in group order.
			foreach (XmlElement entry in created)
			{
				XmlNodeAppendChild.Invoke(invoice, entry);
			}
			return result;
		}

		/// <summary>
		/// Scans the element's children of one name and returns a constant result on the first
		/// child whose attribute equals any of three values. Otherwise it returns a fallback
		/// constant, and a null element gets its own constant.
		/// </summary>
		internal static bool BoolElementIsTrue(XmlElement elem)
		{
			if (elem == null)
				return IntConstants.Get(7364) != 0;
			foreach (XmlElement kodTuruElement in ExtensionsSelectElementsInElement.Call(elem, PropertyNameTable.Get(10554)))
			{
				string kti = XmlElementGetAttribute.Invoke(kodTuruElement, PropertyNameTable.Get(11008));
				if (StringEqualityOperator.Call(kti, PropertyNameTable.Get(11017)) || StringEqualityOperator.Call(kti, PropertyNameTable.Get(11056))
					|| StringEqualityOperator.Call(kti, PropertyNameTable.Get(11101)))
					return IntConstants.Get(7368) != 0;
			}
			return IntConstants.Get(7372) != 0;
		}

		/// <summary>
		/// Gathers matching elements depth-first in document order without descending into a match.
		/// For A &gt; (X &gt; X, B &gt; X), it returns the outer X and the X under B, but not the X
		/// nested in the outer X.
		/// </summary>
		public static List<XmlElement> CollectDescendants(XmlElement invNode)
		{
			List<XmlElement> result = NewListOfXmlElement.Call();
			_findMisplacedMalHizmets(invNode, result);
			return result;
		}
		static void _findMisplacedMalHizmets(XmlElement elem, List<XmlElement> list)
		{
			XmlElement[] members = GetChildElements.Call(elem);
			for (int i = IntConstants.Get(7376); i < members.Length; i += IntConstants.Get(7380))
			{
				XmlElement member = members[i];
				if (StringEqualityOperator.Call(XmlElementName.Invoke(member), PropertyNameTable.Get(24300)))
				{
					ListOfXmlElementAdd.Invoke(list, member);
				}
				else
				{
					_findMisplacedMalHizmets(member, list);
				}
			}
		}
	}
}
