/*
 * Lays out a case document index as PDF pages using iTextSharp direct content. It draws an
 * optional box of claimant header fields, then each non-empty section with its entries, either as
 * wrapped lines or as an aligned table. GetPageCount and Write share one layout path. Each picks a
 * single-pass flag which, once stored in mSinglePass, lets positions, line advances and page
 * counts proceed while every drawing, link and page-adding call returns early. Positions are kept
 * in top-down layout units and converted by ToPdfX and ToPdfY only at draw time. Entry links
 * target a running page index that grows by each entry's image count.
 */
using System;
using System.Collections.Generic;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Fenrorix.SocialSecurity;
using Fenrorix.Text;
using App.Xml;

namespace Fenrorix
{
	/// <summary>
	/// Holds the target document and the index for its lifetime. All other layout state lives in
	/// locals passed by ref, apart from the single-pass flag and the generated page number.
	/// </summary>
	public class SSPdfIndexWriter
	{

		private const float TB_BORDER = 0.25f;
		private const float LR_BORDER = 0.25f;
		private const float ENTRY_SEPARATION_FACTOR = 0.25f;
		const float PORTRAIT_WIDTH = 12f;
		const float PORTRAIT_HEIGHT = 12f;
		const float LANDSCAPE_WIDTH = 12f;
		const float LANDSCAPE_HEIGHT = 12f;
		const float DOUBLE_SPACE = 1.1f;

		const float INDENTATION_FRACTION = 0.035f;
		const float COLUMN_MARGIN_FRACTION = 0.12f;
		const float COLUMN_GAP_FRACTION = 0.12f;
		const float COLUMN_TOP_INDENT_FRACTION = 0.04f;
		const float SECTION_SPACING_HEIGHT = 0.2f;

		/// <summary>
		/// Set at the start of each page-layout method. When true, NextPage, DrawTextLine,
		/// DrawHeaderField and the row and title drawing produce no output, but line positions and
		/// page counts still advance.
		/// </summary>
		bool mSinglePass = false;
		FenrorixPdfDocument mDoc;
		SSDocumentIndex mIndex;
		/// <summary>
		/// Counts pages added through NextPage and is never reset, so numbering continues across
		/// later calls on the same instance.
		/// </summary>
		int mGeneratedPageNumber;

		public SSPdfIndexWriter(FenrorixPdfDocument pdfDoc, SSDocumentIndex docIdx)
		{
			this.mDoc = pdfDoc;
			this.mIndex = docIdx;
		}

		public int GetPageCount(bool header, bool index, bool landscape, bool columns, bool globalAlignment)
		{
			// Fonts are built on each call from table names and flags. They are passed by
			// position, so smallFont fills the title-font slot and titleFont fills the entry-font
			// slot of the layout methods below.
			BaseFont smallFont = BaseFont.CreateFont(PropertyNameTable.Get(14534), PropertyNameTable.Get(14563), IntConstants.GetInt(2080) != 0);
			BaseFont largeFont = BaseFont.CreateFont(PropertyNameTable.Get(14534), PropertyNameTable.Get(14563), IntConstants.GetInt(2084) != 0);
			BaseFont titleFont = BaseFont.CreateFont(PropertyNameTable.Get(14576), PropertyNameTable.Get(14563), IntConstants.GetInt(2088) != 0);
			BaseFont baseFont = smallFont;
			BaseFont font = titleFont;
			// The wrapped-line layout is used unless both index and columns are set. The table
			// layout first needs an indent width to derive its scale.
			if (index == false || columns == false)
			{
				return GetPageCountNoColumns(IntConstants.GetInt(2092) != 0, IntConstants.GetInt(2096), header, index, smallFont, titleFont, baseFont, font, landscape);
			}
			else
			{
				float indentWidth;
				// Global alignment measures one width per column across all sections. Otherwise
				// the widest single section decides. Either result only feeds the scale computed
				// in GetPageCountColumns.
				if (globalAlignment)
				{
					indentWidth = GetGlobalLevelIndentWidth(smallFont, titleFont, largeFont);
				}
				else
				{
					indentWidth = GetLocalLevelIndentWidth(smallFont, titleFont, largeFont);
				}

				// The single-pass flag and the start page index come from IntConstants rather than
				// from the caller, and the layout run's page count is returned.
				return GetPageCountColumns(IntConstants.GetInt(2100) != 0, IntConstants.GetInt(2104), header, index, smallFont, titleFont, baseFont, font, largeFont, indentWidth, landscape, globalAlignment);
			}
		}

		/// <summary>
		/// Runs the same layout as GetPageCount, but passes contentStartPageIndex so entry links
		/// point into the content pages. The resulting count is discarded.
		/// </summary>
		public void Write(int contentStartPageIndex, bool header, bool index, bool landscape, bool columns, bool globalAlignment)
		{
			BaseFont normalFont = null;
			BaseFont boldFont = null;
			normalFont = BaseFont.CreateFont(PropertyNameTable.Get(14534), PropertyNameTable.Get(14563), IntConstants.GetInt(2108) != 0);
			BaseFont smallFont = BaseFont.CreateFont(PropertyNameTable.Get(14534), PropertyNameTable.Get(14563), IntConstants.GetInt(2112) != 0);
			boldFont = BaseFont.CreateFont(PropertyNameTable.Get(14576), PropertyNameTable.Get(14563), IntConstants.GetInt(2116) != 0);
			BaseFont baseFont = normalFont;
			BaseFont font = boldFont;

			if (index == false || columns == false)
			{
				// The return value is ignored because pages are emitted as side effects of
				// NextPage and the draw calls.
				GetPageCountNoColumns(IntConstants.GetInt(2120) != 0, contentStartPageIndex, header, index, normalFont, boldFont, baseFont, font, landscape);
				return;
			}
			else
			{
				float indentWidth;
				if (globalAlignment)
				{
					indentWidth = GetGlobalLevelIndentWidth(normalFont, boldFont, smallFont);
				}
				else
				{
					indentWidth = GetLocalLevelIndentWidth(normalFont, boldFont, smallFont);
				}

				GetPageCountColumns(IntConstants.GetInt(2124) != 0, contentStartPageIndex, header, index, normalFont, boldFont, baseFont, font, smallFont, indentWidth, landscape, globalAlignment);
				return;
			}
		}

		/// <summary>
		/// Fills levelWidths with one width per column: the widest header-or-value measurement over
		/// every entry in the section. An empty section leaves the list empty. The list grows to
		/// the largest column count of any entry. includeEmpty keeps absent columns as
		/// placeholders so every entry yields the same number of columns.
		/// </summary>
		private void GetSectionLevelWidths(SSDocumentSection section, List<float> levelWidths, BaseFont entryFont, BaseFont columnHeaderFont, bool includeEmpty)
		{
			levelWidths.Clear();
			if (section.Entries.Count == 0)
			{
				return;
			}

			List<string> titleStrings = new List<string>();
			List<string> valueStrings = new List<string>();
			// These lists are reused for every entry, since GetSectionEntryWidths clears all three
			// before filling them.
			List<float> maxLevelWidths = new List<float>();

			foreach (SSDocumentEntry entry in section.Entries)
			{
				GetSectionEntryWidths(entry, entryFont, columnHeaderFont, titleStrings, valueStrings, maxLevelWidths, includeEmpty);
				// Grown whenever an entry has more columns than seen so far, so every index
				// below stays within levelWidths.
				while (levelWidths.Count < maxLevelWidths.Count)
				{
					levelWidths.Add(IntConstants.GetFloat(2128));
				}

				// Keeps a running per-column maximum. For example, widths so far of 40 and 90,
				// merged with an entry measuring 55 and 70 at the same visited indexes, become 55
				// and 90.
				for (int i = IntConstants.GetInt(2132); i < maxLevelWidths.Count; i += IntConstants.GetInt(2136))
				{
					float curWidth = maxLevelWidths[i];
					if (levelWidths[i] < curWidth)
					{
						levelWidths[i] = curWidth;
					}
				}
			}
		}

		/// <summary>
		/// Total table width is the sum of the global column widths plus a spacing term: a fixed
		/// amount times the column count less a fixed offset.
		/// </summary>
		private float GetGlobalLevelIndentWidth(BaseFont titleFont, BaseFont entryFont, BaseFont columnHeaderFont)
		{
			List<float> levelWidths = new List<float>();
			// Measure widths of all strings
			GetGlobalMaxLevelWidths(levelWidths, titleFont, entryFont, columnHeaderFont);

			// The spacing term comes from the column count alone. With no non-empty sections the
			// list is empty and only this term remains.
			float currentIndent = IntConstants.GetFloat(2140) * (levelWidths.Count - IntConstants.GetInt(2144));
			foreach (float levelWidth in levelWidths)
			{
				currentIndent += levelWidth;
			}

			return currentIndent;
		}

		private void GetGlobalMaxLevelWidths(List<float> levelWidths, BaseFont titleFont, BaseFont entryFont, BaseFont columnHeaderFont)
		{
			levelWidths.Clear();
			// This list receives each section's widths in turn and is cleared by
			// GetSectionLevelWidths on every call.
			List<float> curIndent = new List<float>();

			// Measure widths of all strings
			int i = IntConstants.GetInt(2148);
			while (i < this.mIndex.Sections.Count)
			{
				SSDocumentSection section = this.mIndex.Sections[i];
				// Empty sections are skipped, so they neither seed nor change the widths.
				if (section.Entries.Count != 0)
				{
					GetSectionLevelWidths(section, curIndent, entryFont, columnHeaderFont, IntConstants.GetInt(2152) != 0);

					// The first non-empty section fixes the length of the output list. Later
					// sections raise values index by index up to their own column count.
					if (levelWidths.Count == 0)
					{
						foreach (float curLevelWidth in curIndent)
						{
							levelWidths.Add(IntConstants.GetFloat(2156));
						}
					}

					int widthIndex = IntConstants.GetInt(2160);
					while (widthIndex < curIndent.Count)
					{
						if (curIndent[widthIndex] > levelWidths[widthIndex])
						{
							levelWidths[widthIndex] = curIndent[widthIndex];
						}
						widthIndex += IntConstants.GetInt(2164);
					}
				}

				i += IntConstants.GetInt(2168);
			}
		}

		/// <summary>
		/// Returns the widest need of any one section: its title measured in titleFont, or its
		/// columns summed with spacing, whichever is larger.
		/// </summary>
		private float GetLocalLevelIndentWidth(BaseFont titleFont, BaseFont entryFont, BaseFont columnHeaderFont)
		{
			float currentIndent = IntConstants.GetFloat(2172);
			List<float> levelWidths = new List<float>();
			// Measure widths of all strings
			int i = IntConstants.GetInt(2176);
			while (i < this.mIndex.Sections.Count)
			{
				SSDocumentSection section = this.mIndex.Sections[i];
				// The title is measured at a fixed size and divided by a fixed factor, bringing it
				// into the same units as the column widths.
				float titleWidth = titleFont.GetWidthPoint(section.Title, IntConstants.GetFloat(2180)) / IntConstants.GetFloat(2184);
				if (titleWidth > currentIndent)
				{
					currentIndent = titleWidth;
				}

				// Unlike the global pass, this also runs for empty sections. There levelWidths
				// comes back empty and only the spacing term counts.
				GetSectionLevelWidths(section, levelWidths, entryFont, columnHeaderFont, IntConstants.GetInt(2188) != 0);
				float maxLevelWidth = IntConstants.GetFloat(2192);
				foreach (float levelWidth in levelWidths)
				{
					maxLevelWidth += levelWidth;
				}

				maxLevelWidth += IntConstants.GetFloat(2196) * (levelWidths.Count - IntConstants.GetInt(2200));

				if (maxLevelWidth > currentIndent)
				{
					currentIndent = maxLevelWidth;
				}

				i += IntConstants.GetInt(2204);
			}

			return currentIndent;
		}

		/// <summary>
		/// Shared by counting and drawing. Every lineHeight and pageCount change happens in both
		/// modes, so a single-pass run predicts the page count of a drawing run with the same
		/// inputs.
		/// </summary>
		private int GetPageCountColumns(bool singlePass, int contentStartPageIndex, bool header, bool index, BaseFont titleFont, BaseFont entryFont, BaseFont labelFont, BaseFont valueFont, BaseFont columnHeaderFont, float indentWidth, bool landscape, bool globalAlignment)
		{
			this.mSinglePass = singlePass;
			// Orientation picks the page's layout width and height from fixed values. The
			// available width is that width less a fixed margin.
			float writeWidth = landscape ? IntConstants.GetFloat(2212) : IntConstants.GetFloat(2208);
			float writeHeight = landscape ? IntConstants.GetFloat(2220) : IntConstants.GetFloat(2216);
			float availableWidth = writeWidth - IntConstants.GetFloat(2224);
			// Shrinks the whole table proportionally when it is wider than the page. With 500
			// units available and an indent width of 625, scale is 500/625 = 0.8, which then
			// multiplies font sizes, column advances and line steps.
			float scale = indentWidth > availableWidth ? availableWidth / indentWidth : IntConstants.GetFloat(2228);

			// Only a drawing run adds the first index page and its blue bookmark under the
			// document's outline root.
			if (singlePass == false)
			{
				NextPage(writeWidth, writeHeight);

				PdfOutline outline = new PdfOutline(this.mDoc.outlineRoot, new PdfDestination(IntConstants.GetInt(2232), IntConstants.GetFloat(2236), (writeHeight + IntConstants.GetFloat(2240)) * IntConstants.GetFloat(2244), IntConstants.GetFloat(2248)), new Paragraph(PropertyNameTable.Get(14595)));
				outline.Color = BaseColor.BLUE;
				outline.Style = IntConstants.GetInt(2252);
			}

			int pageCount = IntConstants.GetInt(2256);
			float lineHeight = IntConstants.GetFloat(2260);
			int pageIndex = contentStartPageIndex;

			if (header)
			{
				DrawIndexHeader(ref lineHeight, writeWidth, writeHeight, labelFont, valueFont);
			}

			lineHeight += IntConstants.GetFloat(2264);

			// Without an index only the header is laid out, and a fixed value is returned in place
			// of pageCount.
			if (index == false)
			{
				return IntConstants.GetInt(2268);
			}

			List<float> levelWidths = new List<float>();
			// Global widths are fixed once for every section. Local widths are recomputed per
			// section inside the loop.
			if (globalAlignment)
			{
				GetGlobalMaxLevelWidths(levelWidths, titleFont, entryFont, columnHeaderFont);
			}

			int i = IntConstants.GetInt(2272);
			while (i < this.mIndex.Sections.Count)
			{
				SSDocumentSection section = this.mIndex.Sections[i];
				if (section.Entries.Count != 0)
				{
					if (globalAlignment == false)
					{
						GetSectionLevelWidths(section, levelWidths, entryFont, columnHeaderFont, IntConstants.GetInt(2276) != 0);
					}

					// An estimated height for the title and first rows moves the whole section
					// start to a new page, rather than leaving a title stranded at the bottom.
					float sectionHeight = IntConstants.GetFloat(2280) * scale * IntConstants.GetFloat(2284) / IntConstants.GetFloat(2288);
					if (lineHeight + sectionHeight > writeHeight - IntConstants.GetFloat(2292))
					{
						NextPage(writeWidth, writeHeight);
						pageCount += IntConstants.GetInt(2296);
						lineHeight = IntConstants.GetFloat(2300);
					}

					// DrawSectionTitle advances lineHeight even in single-pass mode, keeping
					// counts in step with drawing.
					DrawSectionTitle(section, titleFont, scale, ref lineHeight, writeWidth, writeHeight, ref pageCount, pageIndex);
					bool writeColumnHeader = IntConstants.GetInt(2304) != 0;
					bool startNewPage = IntConstants.GetInt(2308) != 0;
					lineHeight += IntConstants.GetFloat(2312);

					int entryIndex = IntConstants.GetInt(2316);
					while (entryIndex < section.Entries.Count)
					{
						SSDocumentEntry entry = section.Entries[entryIndex];
						List<string> cells = new List<string>();
						// Page breaks are deferred. The overflow check after a row only sets this
						// flag, and the break happens when the next entry of the same section
						// arrives. Because the flag is local to the section, a section's last row
						// never opens an empty page.
						if (startNewPage)
						{
							lineHeight = IntConstants.GetFloat(2320);
							startNewPage = IntConstants.GetInt(2324) != 0;
							writeColumnHeader = IntConstants.GetInt(2328) != 0;
							NextPage(writeWidth, writeHeight);
							pageCount += IntConstants.GetInt(2332);
						}

						if (writeColumnHeader)
						{
							// Header cells come from the section's first entry. GetCells clears
							// the list first, and includeEmpty follows globalAlignment.
							GetColumnHeaderCells(section, cells, globalAlignment);
							// The header row passes a fixed link index in place of pageIndex.
							WriteRow(cells, levelWidths, columnHeaderFont, IntConstants.GetFloat(2336), scale, ref lineHeight, writeWidth, writeHeight, IntConstants.GetInt(2340));
							writeColumnHeader = IntConstants.GetInt(2344) != 0;
						}

						GetEntryCells(entry, cells, globalAlignment);
						// Precondition: cells must not outnumber levelWidths, because WriteRow
						// reads columnWidths[i] for every cell.
						WriteRow(cells, levelWidths, entryFont, IntConstants.GetFloat(2348), scale, ref lineHeight, writeWidth, writeHeight, pageIndex);

						if (lineHeight + IntConstants.GetFloat(2352) * scale / IntConstants.GetFloat(2356) > writeHeight - IntConstants.GetFloat(2360))
						{
							startNewPage = IntConstants.GetInt(2364) != 0;
						}

						// Each entry spans as many content pages as its image count, so after this
						// line pageIndex is the link target for the next entry.
						pageIndex += SSDocumentEntryNaturalImageCount.Invoke(entry);
						entryIndex += IntConstants.GetInt(2368);
					}

					lineHeight += IntConstants.GetFloat(2372);
				}

				i += IntConstants.GetInt(2376);
			}

			return pageCount;
		}

		/// <summary>
		/// Draws one table row left to right, moving x by each column's width plus a gap, both
		/// scaled, then adds a link over the row. lineHeight moves down by a scaled step in both
		/// modes.
		/// </summary>
		private void WriteRow(List<string> cells, List<float> columnWidths, BaseFont font, float fontSize, float scale, ref float lineHeight, float writeWidth, float writeHeight, int linkPageIndex)
		{
			float x = IntConstants.GetFloat(2380);
			if (!this.mSinglePass)
			{
				float textWidth;
				float textHeight = IntConstants.GetFloat(2384);
				for (int i = IntConstants.GetInt(2388); i < cells.Count; i += IntConstants.GetInt(2396))
				{
					DrawText(cells[i], font, fontSize, BaseColor.BLACK, scale, x, lineHeight, writeHeight, out textWidth, out textHeight);
					// x advances by the column width rather than the drawn text width, so cells
					// line up under their headers even when the text is shorter.
					x += (columnWidths[i] + IntConstants.GetFloat(2392)) * scale;
				}

				// Links are added only when the index reaches a fixed threshold. The rectangle
				// runs from a left margin to writeWidth less a margin, and its vertical extent is
				// derived from lineHeight and the ascent of the last cell drawn.
				if (linkPageIndex >= IntConstants.GetInt(2400))
				{
					PdfAction action = PdfAction.GotoLocalPage(linkPageIndex + IntConstants.GetInt(2404), new PdfDestination(IntConstants.GetInt(2408), IntConstants.GetFloat(2412), IntConstants.GetFloat(2416), IntConstants.GetFloat(2420)), this.mDoc.writer);
					this.mDoc.directContent.SetAction(action, ToPdfX(IntConstants.GetFloat(2424)), ToPdfY(lineHeight - textHeight + fontSize / IntConstants.GetFloat(2428) * IntConstants.GetFloat(2432) * scale, writeHeight), ToPdfX(writeWidth - IntConstants.GetFloat(2436)), ToPdfY(lineHeight - textHeight, writeHeight));
				}
			}

			// This advance sits outside the single-pass check, so both modes move through the page
			// identically.
			lineHeight = lineHeight + fontSize * scale * IntConstants.GetFloat(2440) / IntConstants.GetFloat(2444);
		}

		/// <summary>
		/// Draws one unwrapped string at scaled size. Width and ascent are returned in layout units
		/// by dividing the point measurements by a fixed factor.
		/// </summary>
		private float DrawText(string text, BaseFont font, float fontSize, BaseColor color, float scale, float x, float y, float writeHeight, out float textWidth, out float textHeight)
		{
			text = StringTrim.Invoke(text);
			textWidth = font.GetWidthPoint(text, fontSize * scale) / IntConstants.GetFloat(2448);
			// Height uses the ascent of a fixed reference string, so every cell reports the same
			// height whatever its text.
			textHeight = font.GetAscentPoint(PropertyNameTable.Get(14630), fontSize * scale) / IntConstants.GetFloat(2452);
			// SaveState with RestoreState in finally keeps the font and fill color from leaking
			// into later drawing, even if a text call throws.
			this.mDoc.directContent.SaveState();
			try
			{
				this.mDoc.directContent.BeginText();
				this.mDoc.directContent.SetFontAndSize(font, fontSize * scale);
				this.mDoc.directContent.SetColorFill(color);
				this.mDoc.directContent.SetTextMatrix(ToPdfX(x), ToPdfY(y, writeHeight));
				this.mDoc.directContent.ShowText(text);
				this.mDoc.directContent.EndText();
			}
			finally
			{
				this.mDoc.directContent.RestoreState();
			}
			return textWidth;
		}

		/// <summary>
		/// Draws a section title in blue at scaled size, with a link over it. It returns a constant
		/// in single-pass mode, otherwise a fixed offset plus the title width.
		/// </summary>
		private float DrawSectionTitle(SSDocumentSection section, BaseFont titleFont, float scale, ref float lineHeight, float writeWidth, float writeHeight, ref int pageCount, int linkPageIndex)
		{
			// The outer finally advances lineHeight on every path, including the single-pass early
			// return.
			try
			{
				if (this.mSinglePass)
				{
					return IntConstants.GetFloat(2456);
				}

				string title = StringTrim.Invoke(section.Title);
				float titleWidth = titleFont.GetWidthPoint(title, IntConstants.GetFloat(2460) * scale) / IntConstants.GetFloat(2464);
				float titleHeight = titleFont.GetAscentPoint(PropertyNameTable.Get(14630), IntConstants.GetFloat(2468) * scale) / IntConstants.GetFloat(2472);
				this.mDoc.directContent.SaveState();
				try
				{
					this.mDoc.directContent.BeginText();
					this.mDoc.directContent.SetFontAndSize(titleFont, IntConstants.GetFloat(2476) * scale);
					this.mDoc.directContent.SetColorFill(BaseColor.BLUE);
					this.mDoc.directContent.SetTextMatrix(ToPdfX(IntConstants.GetFloat(2480)), ToPdfY(lineHeight, writeHeight));
					this.mDoc.directContent.ShowText(title);
					this.mDoc.directContent.EndText();
				}
				finally
				{
					this.mDoc.directContent.RestoreState();
				}

				// The link targets linkPageIndex plus a fixed offset. Its rectangle spans the
				// title's line, from a left margin to writeWidth less a margin.
				PdfAction action = PdfAction.GotoLocalPage(linkPageIndex + IntConstants.GetInt(2484), new PdfDestination(IntConstants.GetInt(2488), IntConstants.GetFloat(2492), (writeHeight + IntConstants.GetFloat(2496)) * IntConstants.GetFloat(2500), IntConstants.GetFloat(2504)), this.mDoc.writer);
				this.mDoc.directContent.SetAction(action, ToPdfX(IntConstants.GetFloat(2508)), ToPdfY(lineHeight - titleHeight + IntConstants.GetFloat(2512) * scale, writeHeight), ToPdfX(writeWidth - IntConstants.GetFloat(2516)), ToPdfY(lineHeight - titleHeight, writeHeight));
				return IntConstants.GetFloat(2520) + titleWidth;
			}
			finally
			{
				lineHeight = lineHeight + IntConstants.GetFloat(2524) * scale * IntConstants.GetFloat(2528) / IntConstants.GetFloat(2532);
			}
		}

		private void GetEntryCells(SSDocumentEntry entry, List<string> cells, bool includeEmpty)
		{
			GetCells(entry, null, cells, includeEmpty);
		}

		private void GetColumnHeaderCells(SSDocumentSection section, List<string> cells, bool includeEmpty)
		{
			GetCells(null, section, cells, includeEmpty);
		}

		/// <summary>
		/// Builds the row for one entry, or, when given a section, its header row, which takes its
		/// column choices from the section's first entry. Column order is description, identifier,
		/// name source, then pages. Header mode emits keys or labels, and entry mode emits the
		/// values.
		/// </summary>
		private void GetCells(SSDocumentEntry entry, SSDocumentSection section, List<string> cells, bool includeEmpty)
		{
			bool isHeader = section != null;
			if (isHeader)
			{
				// Returns before clearing, so an empty section leaves whatever cells the list
				// already held.
				if (section.Entries.Count == 0)
				{
					return;
				}
				entry = section.Entries[IntConstants.GetInt(2536)];
			}

			cells.Clear();
			string[] idKeys = new string[IntConstants.GetInt(2540)];
			idKeys[IntConstants.GetInt(2544)] = PropertyNameTable.Get(14633);
			idKeys[IntConstants.GetInt(2548)] = PropertyNameTable.Get(14646);
			// The identifier column uses the first of two keys that has a value, and that value
			// passes through the abbreviation step.
			string idKey = FindFirstKeyWithValue.Invoke(entry.Fields, idKeys);
			string idValue = SSPdfWriterApplyAbbreviations.Invoke(entry.Fields[idKey]);
			string firstName = entry.Fields[PropertyNameTable.Get(14669)];
			string lastName = entry.Fields[PropertyNameTable.Get(14688)];
			string headingValue = entry.Fields[PropertyNameTable.Get(14703)];
			string[] officeKeys = new string[IntConstants.GetInt(2552)];
			officeKeys[IntConstants.GetInt(2556)] = PropertyNameTable.Get(14730);
			officeKeys[IntConstants.GetInt(2560)] = PropertyNameTable.Get(14757);
			string officeValue = FieldsCollectionTryGetValue.Invoke(entry.Fields, officeKeys);
			string subjectValue = entry.Fields[PropertyNameTable.Get(14808)];
			string prefix = GetEntryExhibitName.Invoke(entry);
			// The exhibit prefix is formatted only when present. Otherwise it contributes an empty
			// string to the description format.
			string prefixText = prefix != null ? string.Format(PropertyNameTable.Get(14833), prefix) : "";
			string description = string.Format(PropertyNameTable.Get(14846), prefixText, SSDocumentEntryFileType.Invoke(entry));

			cells.Add(isHeader ? PropertyNameTable.Get(14859) : description);
			if (idValue != null)
			{
				cells.Add(isHeader ? idKey : idValue);
			}
			else if (includeEmpty)
			{
				cells.Add("");
			}

			// Name column sources in order: first or last name, then heading, then office, then
			// subject. The first one present wins, and its key becomes the header text.
			string nameKey = null;
			string nameValue = null;
			if (firstName != null || lastName != null)
			{
				nameKey = PropertyNameTable.Get(14870);
				// A name part equal to the table value 14899 counts as absent. For example, a
				// first name present with a last name equal to that value gives the one-part
				// format with the first name, and both equal to it gives that value itself.
				if (string.Equals(firstName, PropertyNameTable.Get(14899)))
				{
					firstName = null;
				}

				if (string.Equals(lastName, PropertyNameTable.Get(14899)))
				{
					lastName = null;
				}

				if (firstName != null && lastName != null)
				{
					nameValue = string.Format(PropertyNameTable.Get(14914), firstName, lastName);
				}
				else if (firstName != null ^ lastName != null)
				{
					nameValue = string.Format(PropertyNameTable.Get(14937), firstName ?? lastName);
				}
				else
				{
					nameValue = PropertyNameTable.Get(14899);
				}
			}
			else if (headingValue != null)
			{
				nameKey = PropertyNameTable.Get(14703);
				nameValue = headingValue;
			}
			else if (officeValue != null)
			{
				nameKey = PropertyNameTable.Get(14730);
				nameValue = officeValue;
			}
			else if (subjectValue != null)
			{
				nameKey = PropertyNameTable.Get(14808);
				nameValue = subjectValue;
			}

			// With no name source, includeEmpty adds a blank so later columns stay under their
			// global widths. Otherwise the row is one cell shorter.
			if (nameKey != null)
			{
				cells.Add(isHeader ? nameKey : nameValue);
			}
			else if (includeEmpty)
			{
				cells.Add("");
			}

			string pages;
			// The pages column is always added: a fixed label in header mode, or the entry's image
			// count as text.
			if (!isHeader)
			{
				int pageCount = SSDocumentEntryNaturalImageCount.Invoke(entry);
				pages = pageCount.ToString();
			}
			else
			{
				pages = PropertyNameTable.Get(14948);
			}
			cells.Add(pages);
		}

		/// <summary>
		/// Mirrors GetCells column by column so the widths line up with the cells, which means any
		/// change to column choice must be made in both. Each width is the larger of the header
		/// text in columnHeaderFont and the value in entryFont, measured at a fixed size and
		/// divided by a fixed factor.
		/// </summary>
		private void GetSectionEntryWidths(SSDocumentEntry entry, BaseFont entryFont, BaseFont columnHeaderFont, List<string> titleStrings, List<string> valueStrings, List<float> levelWidths, bool includeEmpty)
		{
			titleStrings.Clear();
			valueStrings.Clear();
			levelWidths.Clear();

			string[] idKeys = new string[IntConstants.GetInt(2564)];
			idKeys[IntConstants.GetInt(2568)] = PropertyNameTable.Get(14633);
			idKeys[IntConstants.GetInt(2572)] = PropertyNameTable.Get(14646);
			string idKey = FindFirstKeyWithValue.Invoke(entry.Fields, idKeys);
			string idValue = SSPdfWriterApplyAbbreviations.Invoke(entry.Fields[idKey]);
			string firstName = entry.Fields[PropertyNameTable.Get(14669)];
			string lastName = entry.Fields[PropertyNameTable.Get(14688)];
			string headingValue = entry.Fields[PropertyNameTable.Get(14703)];
			string[] officeKeys = new string[IntConstants.GetInt(2576)];
			officeKeys[IntConstants.GetInt(2580)] = PropertyNameTable.Get(14730);
			officeKeys[IntConstants.GetInt(2584)] = PropertyNameTable.Get(14757);
			string officeValue = FieldsCollectionTryGetValue.Invoke(entry.Fields, officeKeys);
			string subjectValue = entry.Fields[PropertyNameTable.Get(14808)];
			string prefix = GetEntryExhibitName.Invoke(entry);
			string prefixText = prefix != null ? string.Format(PropertyNameTable.Get(14833), prefix) : "";
			string description = string.Format(PropertyNameTable.Get(14846), prefixText, SSDocumentEntryFileType.Invoke(entry));

			titleStrings.Add(PropertyNameTable.Get(14859));
			valueStrings.Add(description);
			float titleWidth = columnHeaderFont.GetWidthPoint(PropertyNameTable.Get(14859), IntConstants.GetFloat(2588));
			float valueWidth = entryFont.GetWidthPoint(description, IntConstants.GetFloat(2592));
			levelWidths.Add(Math.Max(titleWidth, valueWidth) / IntConstants.GetFloat(2596));

			if (idValue != null)
			{
				titleStrings.Add(idKey);
				valueStrings.Add(idValue);
				titleWidth = columnHeaderFont.GetWidthPoint(idKey, IntConstants.GetFloat(2600));
				valueWidth = entryFont.GetWidthPoint(idValue, IntConstants.GetFloat(2604));
				levelWidths.Add(Math.Max(titleWidth, valueWidth) / IntConstants.GetFloat(2608));
			}
			else if (includeEmpty)
			{
				titleStrings.Add("");
				valueStrings.Add("");
				levelWidths.Add(IntConstants.GetFloat(2612));
			}

			string nameKey = null;
			string nameValue = null;
			if (firstName != null || lastName != null)
			{
				nameKey = PropertyNameTable.Get(14870);
				if (string.Equals(firstName, PropertyNameTable.Get(14899)))
				{
					firstName = null;
				}

				if (string.Equals(lastName, PropertyNameTable.Get(14899)))
				{
					lastName = null;
				}

				if (firstName != null && lastName != null)
				{
					nameValue = string.Format(PropertyNameTable.Get(14914), firstName, lastName);
				}
				else if (firstName != null ^ lastName != null)
				{
					nameValue = string.Format(PropertyNameTable.Get(14937), firstName ?? lastName);
				}
				else
				{
					nameValue = PropertyNameTable.Get(14899);
				}
			}
			else if (headingValue != null)
			{
				nameKey = PropertyNameTable.Get(14703);
				nameValue = headingValue;
			}
			else if (officeValue != null)
			{
				nameKey = PropertyNameTable.Get(14730);
				nameValue = officeValue;
			}
			else if (subjectValue != null)
			{
				nameKey = PropertyNameTable.Get(14808);
				nameValue = subjectValue;
			}

			if (nameKey != null)
			{
				titleStrings.Add(nameKey);
				valueStrings.Add(nameValue);
				titleWidth = columnHeaderFont.GetWidthPoint(nameKey, IntConstants.GetFloat(2616));
				valueWidth = entryFont.GetWidthPoint(nameValue, IntConstants.GetFloat(2620));
				levelWidths.Add(Math.Max(titleWidth, valueWidth) / IntConstants.GetFloat(2624));
			}
			else if (includeEmpty)
			{
				titleStrings.Add("");
				valueStrings.Add("");
				levelWidths.Add(IntConstants.GetFloat(2628));
			}

			// The pages column is always measured, taking the wider of its label and the count's
			// digits.
			titleStrings.Add(PropertyNameTable.Get(14948));
			int pageCount = SSDocumentEntryNaturalImageCount.Invoke(entry);
			valueStrings.Add(pageCount.ToString());
			titleWidth = columnHeaderFont.GetWidthPoint(PropertyNameTable.Get(14948), IntConstants.GetFloat(2632));
			pageCount = SSDocumentEntryNaturalImageCount.Invoke(entry);
			valueWidth = entryFont.GetWidthPoint(pageCount.ToString(), IntConstants.GetFloat(2636));
			levelWidths.Add(Math.Max(titleWidth, valueWidth) / IntConstants.GetFloat(2640));
		}

		/// <summary>
		/// Wrapped-line layout: each non-empty section title, then one formatted line per entry.
		/// Page breaks and pageCount increments happen inside the wrapping DrawText.
		/// </summary>
		private int GetPageCountNoColumns(bool singlePass, int contentStartPageIndex, bool header, bool index, BaseFont titleFont, BaseFont entryFont, BaseFont labelFont, BaseFont valueFont, bool landscape)
		{
			this.mSinglePass = singlePass;
			float writeWidth = landscape ? IntConstants.GetFloat(2648) : IntConstants.GetFloat(2644);
			float writeHeight = landscape ? IntConstants.GetFloat(2656) : IntConstants.GetFloat(2652);

			if (singlePass == false)
			{
				NextPage(writeWidth, writeHeight);

				PdfOutline outline = new PdfOutline(this.mDoc.outlineRoot, new PdfDestination(IntConstants.GetInt(2660), IntConstants.GetFloat(2664), (writeHeight + IntConstants.GetFloat(2668)) * IntConstants.GetFloat(2672), IntConstants.GetFloat(2676)), new Paragraph(PropertyNameTable.Get(14595)));
				outline.Color = BaseColor.BLUE;
				outline.Style = IntConstants.GetInt(2680);
			}

			int pageCount = IntConstants.GetInt(2684);
			float lineHeight = IntConstants.GetFloat(2688);
			int pageIndex = contentStartPageIndex;

			if (header)
			{
				DrawIndexHeader(ref lineHeight, writeWidth, writeHeight, labelFont, valueFont);
			}

			lineHeight += IntConstants.GetFloat(2692);

			if (index == false)
			{
				return IntConstants.GetInt(2696);
			}

			int i = IntConstants.GetInt(2700);
			while (i < this.mIndex.Sections.Count)
			{
				SSDocumentSection section = this.mIndex.Sections[i];
				if (section.Entries.Count != 0)
				{
					// The title's link points at pageIndex, which is the content page of the
					// section's first entry.
					DrawText(section.Title, titleFont, IntConstants.GetFloat(2704), BaseColor.BLUE, ref lineHeight, IntConstants.GetFloat(2708), writeWidth, writeHeight, ref pageCount, pageIndex);

					int entryIndex = IntConstants.GetInt(2712);
					while (entryIndex < section.Entries.Count)
					{
						SSDocumentEntry entry = section.Entries[entryIndex];
						string prefix = GetEntryExhibitName.Invoke(entry);
						string prefixText = prefix != null ? string.Format(PropertyNameTable.Get(14833), prefix) : "";
						string format = PropertyNameTable.Get(14953);
						object[] args = new object[IntConstants.GetInt(2716)];
						args[IntConstants.GetInt(2720)] = prefixText;
						args[IntConstants.GetInt(2724)] = SSDocumentEntryFileType.Invoke(entry);
						args[IntConstants.GetInt(2728)] = SSDocumentEntryNaturalImageCount.Invoke(entry);
						// One of two words is chosen by comparing the image count with a fixed
						// value, and it fills the last slot of the entry format.
						args[IntConstants.GetInt(2732)] = SSDocumentEntryNaturalImageCount.Invoke(entry) == IntConstants.GetInt(2736) ? PropertyNameTable.Get(14997) : PropertyNameTable.Get(14986);
						DrawText(string.Format(format, args), entryFont, IntConstants.GetFloat(2740), BaseColor.BLACK, ref lineHeight, IntConstants.GetFloat(2744), writeWidth, writeHeight, ref pageCount, pageIndex);
						pageIndex += SSDocumentEntryNaturalImageCount.Invoke(entry);
						entryIndex += IntConstants.GetInt(2748);
					}
				}

				i += IntConstants.GetInt(2752);
			}

			return pageCount;
		}

		/// <summary>
		/// Draws seven labeled fields at absolute rows, ignoring lineHeight. It then advances
		/// lineHeight by a fixed amount so the index starts below the header in both modes.
		/// </summary>
		private void DrawIndexHeader(ref float lineHeight, float writeWidth, float writeHeight, BaseFont labelFont, BaseFont valueFont)
		{
			DrawHeaderField(labelFont, IntConstants.GetFloat(2756), valueFont, IntConstants.GetFloat(2760), PropertyNameTable.Get(15006), CommonMapToDemoClaimantName.Invoke(SSDocumentIndexClaimantName.Invoke(this.mIndex)), IntConstants.GetInt(2764), IntConstants.GetInt(2768) != 0, IntConstants.GetInt(2772) != 0, writeWidth, writeHeight);

			// A missing SSN becomes the default value before mapping and formatting.
			Ssn? ssn = SSDocumentIndexSsn.Invoke(this.mIndex);
			DrawHeaderField(labelFont, IntConstants.GetFloat(2776), valueFont, IntConstants.GetFloat(2780), PropertyNameTable.Get(15029), CommonMapToDemoSsn.Invoke(NullableSsnGetValueOrDefault.Invoke(ref ssn)).ToString(), IntConstants.GetInt(2784), IntConstants.GetInt(2788) != 0, IntConstants.GetInt(2792) != 0, writeWidth, writeHeight);

			DrawHeaderField(labelFont, IntConstants.GetFloat(2796), valueFont, IntConstants.GetFloat(2800), PropertyNameTable.Get(15042), SSDocumentIndexClaimType.Invoke(this.mIndex), IntConstants.GetInt(2804), IntConstants.GetInt(2808) != 0, IntConstants.GetInt(2812) != 0, writeWidth, writeHeight);
			DrawHeaderField(labelFont, IntConstants.GetFloat(2816), valueFont, IntConstants.GetFloat(2820), PropertyNameTable.Get(15069), SSDocumentIndexLastChange.Invoke(this.mIndex), IntConstants.GetInt(2824), IntConstants.GetInt(2828) != 0, IntConstants.GetInt(2832) != 0, writeWidth, writeHeight);
			DrawHeaderField(labelFont, IntConstants.GetFloat(2836), valueFont, IntConstants.GetFloat(2840), PropertyNameTable.Get(15098), SSDocumentIndexLastInsured.Invoke(this.mIndex), IntConstants.GetInt(2844), IntConstants.GetInt(2848) != 0, IntConstants.GetInt(2852) != 0, writeWidth, writeHeight);
			DrawHeaderField(labelFont, IntConstants.GetFloat(2856), valueFont, IntConstants.GetFloat(2860), PropertyNameTable.Get(15127), SSDocumentIndexAllegedOnset.Invoke(this.mIndex), IntConstants.GetInt(2864), IntConstants.GetInt(2868) != 0, IntConstants.GetInt(2872) != 0, writeWidth, writeHeight);
			DrawHeaderField(labelFont, IntConstants.GetFloat(2876), valueFont, IntConstants.GetFloat(2880), PropertyNameTable.Get(15160), SSDocumentIndexApplication.Invoke(this.mIndex), IntConstants.GetInt(2884), IntConstants.GetInt(2888) != 0, IntConstants.GetInt(2892) != 0, writeWidth, writeHeight);

			lineHeight = lineHeight + IntConstants.GetFloat(2896);
		}

		/// <summary>
		/// Wraps text greedily at break points from LineBreakIterator. Before each line it starts a
		/// new page if that line would pass the bottom margin. After the first line, x shifts once
		/// by a fixed amount, so continuation lines use their own left edge and a recomputed
		/// maxWidth.
		/// </summary>
		private void DrawText(string text, BaseFont font, float fontSize, BaseColor color, ref float lineHeight, float x, float writeWidth, float writeHeight, ref int pageCount, int linkPageIndex)
		{
			text = StringTrim.Invoke(text);
			LineBreakIterator breakIterator = new LineBreakIterator(text, IntConstants.GetInt(2900) != 0, IntConstants.GetInt(2904) != 0, IntConstants.GetInt(2908) != 0);
			int start = IntConstants.GetInt(2912);
			int end = IntConstants.GetInt(2916);
			bool indented = IntConstants.GetInt(2920) != 0;
			int next = breakIterator.Next();
			// If the first break falls below a fixed value, nothing is drawn and lineHeight is
			// left unchanged.
			if (next < IntConstants.GetInt(2924))
			{
				return;
			}

			// Tracks the link rectangle for the lines drawn on the current page. linkRight grows
			// with the widest line.
			float linkTop = lineHeight;
			float linkLeft = x;
			float linkRight = linkLeft;
			while (start < text.Length)
			{
				// A would-be overflow closes the link for the lines already on this page, adds a
				// page and restarts at the top. pageCount increases in both modes.
				if (lineHeight + fontSize * IntConstants.GetFloat(2928) / IntConstants.GetFloat(2932) > writeHeight - IntConstants.GetFloat(2936))
				{
					if (!this.mSinglePass)
					{
						// Skipped when no line has been drawn on this page yet, which avoids a
						// zero-height link.
						if (lineHeight != linkTop)
						{
							PdfAction pageAction = PdfAction.GotoLocalPage(linkPageIndex + IntConstants.GetInt(2940), new PdfDestination(IntConstants.GetInt(2944), IntConstants.GetFloat(2948), (writeHeight + IntConstants.GetFloat(2952)) * IntConstants.GetFloat(2956), IntConstants.GetFloat(2960)), this.mDoc.writer);
							this.mDoc.directContent.SetAction(pageAction, ToPdfX(linkLeft), ToPdfY(lineHeight, writeHeight), ToPdfX(writeWidth - IntConstants.GetFloat(2964)), ToPdfY(linkTop, writeHeight));
						}
						NextPage(writeWidth, writeHeight);
					}

					pageCount = pageCount + IntConstants.GetInt(2968);
					lineHeight = linkTop = IntConstants.GetFloat(2972);
					linkRight = linkLeft;
				}

				float maxWidth = (writeWidth - IntConstants.GetFloat(2976) - x) * IntConstants.GetFloat(2980);
				// Greedy fill extends end one break at a time while the text from start still fits
				// maxWidth. A first segment that is already too wide is drawn whole and runs past
				// the margin.
				if (font.GetWidthPoint(text.Substring(start, next - start), fontSize) <= maxWidth)
				{
					end = next;
					while (next < text.Length)
					{
						// The break that overflows stays in next and becomes the first candidate
						// for the following line.
						next = breakIterator.Next();
						string line = text.Substring(start, next - start);
						if (font.GetWidthPoint(line, fontSize) > maxWidth)
						{
							break;
						}
						end = next;
					}
				}
				else
				{
					end = next;
				}

				float lineRight = DrawTextLine(text.Substring(start, end - start), font, fontSize, color, x, lineHeight, writeHeight);
				linkRight = Math.Max(linkRight, lineRight);
				start = end;
				// Whitespace at the start of the next line is skipped, so wrapped lines do not
				// begin with a space.
				while (start < text.Length && char.IsWhiteSpace(text[start]))
				{
					start += IntConstants.GetInt(2984);
				}

				lineHeight = lineHeight + fontSize * IntConstants.GetFloat(2988) / IntConstants.GetFloat(2992);
				if (!indented)
				{
					x += IntConstants.GetFloat(2996);
					indented = IntConstants.GetInt(3000) != 0;
				}
			}

			// The final link covers the lines from linkTop down to the last one, and from linkLeft
			// to the right edge of the widest line.
			if (!this.mSinglePass)
			{
				PdfAction action = PdfAction.GotoLocalPage(linkPageIndex + IntConstants.GetInt(3004), new PdfDestination(IntConstants.GetInt(3008), IntConstants.GetFloat(3012), (writeHeight + IntConstants.GetFloat(3016)) * IntConstants.GetFloat(3020), IntConstants.GetFloat(3024)), this.mDoc.writer);
				this.mDoc.directContent.SetAction(action, ToPdfX(linkLeft), ToPdfY(lineHeight, writeHeight), ToPdfX(linkRight), ToPdfY(linkTop, writeHeight));
			}
		}

		/// <summary>
		/// Treats y as the top of the line: the baseline sits lower by the font's ascent for a
		/// reference string. Returns the right edge in layout units, or a constant in single-pass
		/// mode.
		/// </summary>
		private float DrawTextLine(string text, BaseFont font, float fontSize, BaseColor color, float x, float y, float writeHeight)
		{
			if (this.mSinglePass)
			{
				return IntConstants.GetFloat(3028);
			}

			this.mDoc.directContent.SaveState();
			try
			{
				this.mDoc.directContent.BeginText();
				this.mDoc.directContent.SetFontAndSize(font, fontSize);
				this.mDoc.directContent.SetColorFill(color);
				this.mDoc.directContent.SetTextMatrix(ToPdfX(x), ToPdfY(y, writeHeight) - font.GetAscentPoint(PropertyNameTable.Get(14630), fontSize));
				this.mDoc.directContent.ShowText(text);
				this.mDoc.directContent.EndText();
				return x + font.GetWidthPoint(text, fontSize) / IntConstants.GetFloat(3032);
			}
			finally
			{
				this.mDoc.directContent.RestoreState();
			}
		}

		/// <summary>
		/// Draws a blue label, then a black value right after it on the same baseline, and strokes
		/// a gray box around them. Vertical position depends only on row, never on lineHeight.
		/// </summary>
		private void DrawHeaderField(BaseFont labelFont, float labelSize, BaseFont valueFont, float valueSize, string label, string value, int row, bool leftColumn, bool fullWidth, float writeWidth, float writeHeight)
		{
			if (this.mSinglePass)
			{
				return;
			}

			this.mDoc.directContent.SaveState();
			try
			{
				this.mDoc.directContent.SetLineWidth(IntConstants.GetFloat(3036));
				float labelAscent = labelFont.GetAscentPoint(PropertyNameTable.Get(14630), valueSize);
				float valueAscent = valueFont.GetAscentPoint(PropertyNameTable.Get(14630), valueSize);
				float rowHeight = Math.Max(labelAscent, valueAscent);
				// Each row steps down by a fixed amount plus the larger ascent divided by a fixed
				// factor, so rows stay evenly spaced.
				float top = IntConstants.GetFloat(3040) + row * (rowHeight / IntConstants.GetFloat(3044) + IntConstants.GetFloat(3048));
				float boxLeft = leftColumn ? ToPdfX(IntConstants.GetFloat(3056)) : ToPdfX(writeWidth / IntConstants.GetFloat(3052));
				float boxTop = ToPdfY(top, writeHeight);
				float textLeft;
				if (!leftColumn)
				{
					textLeft = ToPdfX(writeWidth / IntConstants.GetFloat(3060) + IntConstants.GetFloat(3064));
				}
				else
				{
					textLeft = ToPdfX(IntConstants.GetFloat(3068));
				}
				float textBaseline = ToPdfY(top + IntConstants.GetFloat(3072), writeHeight) - valueAscent;

				this.mDoc.directContent.BeginText();
				this.mDoc.directContent.SetColorFill(BaseColor.BLUE);
				this.mDoc.directContent.SetFontAndSize(labelFont, labelSize);
				this.mDoc.directContent.SetTextMatrix(textLeft, textBaseline);
				this.mDoc.directContent.SetTextRenderingMode(IntConstants.GetInt(3076));
				this.mDoc.directContent.ShowText(label);
				this.mDoc.directContent.EndText();

				// The value starts exactly where the label's measured width ends, in PDF units,
				// because textLeft has already been converted.
				float valueLeft = textLeft + labelFont.GetWidthPoint(label, labelSize);
				this.mDoc.directContent.BeginText();
				this.mDoc.directContent.SetFontAndSize(valueFont, valueSize);
				this.mDoc.directContent.SetColorFill(BaseColor.BLACK);
				this.mDoc.directContent.SetTextMatrix(valueLeft, textBaseline);
				this.mDoc.directContent.SetTextRenderingMode(IntConstants.GetInt(3080));
				this.mDoc.directContent.ShowText(value);
				this.mDoc.directContent.EndText();

				// The box spans the full-width formula only when leftColumn and fullWidth are both
				// set. Otherwise it uses a narrower formula derived from writeWidth.
				float boxWidth = leftColumn && fullWidth
					? (writeWidth - IntConstants.GetFloat(3096)) * IntConstants.GetFloat(3100)
					: (writeWidth - IntConstants.GetFloat(3084)) * IntConstants.GetFloat(3088) / IntConstants.GetFloat(3092);
				this.mDoc.directContent.SetColorStroke(BaseColor.GRAY);
				// The negative height draws the box downward from boxTop, because PDF y grows
				// upward.
				this.mDoc.directContent.Rectangle(boxLeft, boxTop, boxWidth, -(rowHeight + IntConstants.GetFloat(3104)));
				this.mDoc.directContent.Stroke();
			}
			finally
			{
				this.mDoc.directContent.RestoreState();
			}
		}

		/// <summary>
		/// Adds no page in single-pass mode, so mGeneratedPageNumber counts only real pages. The
		/// new page's label is formatted from that number.
		/// </summary>
		private void NextPage(float writeWidth, float writeHeight)
		{
			if (this.mSinglePass)
			{
				return;
			}

			this.mGeneratedPageNumber += IntConstants.GetInt(3108);
			FenrorixPdfDocumentNewPage.Invoke(this.mDoc, writeWidth, writeHeight, PropertyNameTable.Get(15191), string.Format(PropertyNameTable.Get(15198), this.mGeneratedPageNumber), null);
		}

		/// <summary>
		/// Converts top-down layout y to PDF bottom-up coordinates: y = 0 maps to writeHeight times
		/// the factor, the top edge, and y = writeHeight maps to 0.
		/// </summary>
		private static float ToPdfY(float y, float writeHeight)
		{
			return (writeHeight - y) * IntConstants.GetFloat(3112);
		}

		/// <summary>
		/// Scales layout x by a fixed factor with no flip, since both systems run left to right.
		/// </summary>
		private static float ToPdfX(float x)
		{
			return x * IntConstants.GetFloat(3116);
		}
	}
}
