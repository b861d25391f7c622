/*
 * Builds one PDF from an SSDocumentIndex: optional index and list pages come first, then one page
 * per image of every entry, section by section, each page with a header of labels, an outline item
 * and a page label, while an SSBuildPdfLog collects errors, warnings and a summary per entry. If
 * an import PDF is given, InitImportHash reads its page metadata first, and entries whose exhibit
 * numbers it finds there get their pages and link annotations copied over instead of decoded.
 * DrawImage tries several TIFF decoders in turn. Run state lives in instance fields read by the
 * progress properties; CancelWrite sets a flag checked between sections and entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Fenrorix.SocialSecurity;
using Fenrorix.IO;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.codec;
using iTextSharp.text;
using System.IO;
using Fenrorix.Text;
using App.Xml;



namespace Fenrorix
{
    /// <summary>
    /// Build a Social Security Exhibit file (PDF)
    /// </summary>
    public class SSPdfWriter
    {
        #region fields


        /// <summary>
        /// The index being written; WritePdf sets it before CountTotalImages reads it, so that
        /// order must stay.
        /// </summary>
        private SSDocumentIndex docIdx;

        /// <summary>
        /// Count of image-level errors in the current run. A failed image adds one, and when an
        /// entry stops early every image it did not reach adds one more.
        /// </summary>
        private int pdfErrors;
        /// <summary>
        /// Raised by one for each entry whose image count differs from the page total recorded for
        /// it in the _IMPORT_DEST field.
        /// </summary>
        private int pdfWarnings;

        /// <summary>
        /// Name of the entry file now being processed, exposed through CurrentFile for Progress
        /// handlers.
        /// </summary>
        private string currentFile;
        /// <summary>
        /// Zero-based index of the image within the current entry, set just before Progress is
        /// raised for it.
        /// </summary>
        private int currentImageIndex;
        /// <summary>
        /// NaturalImageCount of the current entry; it also bounds the loops that log and draw error
        /// pages for images an entry could not reach.
        /// </summary>
        private int currentImageCount;

        /// <summary>
        /// Sum of NaturalImageCount over all entries, computed once at the start of WritePdf.
        /// </summary>
        private int overallImageCount;
        /// <summary>
        /// Running image position across the whole index. It moves per decoded image and is set to
        /// the end of each entry and section once they finish, so it never drifts from the counts
        /// even when images fail.
        /// </summary>
        private int overallImageIndex;

        /// <summary>
        /// Set by CancelWrite and cleared at the start of WritePdf; the section, entry and
        /// error-page loops test it before each step.
        /// </summary>
        private bool cancelWrite;

        /// <summary>
        /// Maps whole words to their abbreviations for ApplyAbbreviations; filled once by the
        /// static constructor and only read afterwards.
        /// </summary>
        private static Dictionary<string, string> abbrs =
            new Dictionary<string, string>();

        /// <summary>
        /// Log of the last run; WritePdf creates a new one each time and returns it.
        /// </summary>
        private SSBuildPdfLog log;

        /// <summary>
        /// Created with the writer and disposed at the end of WritePdf, guarded by IsDisposed
        /// because a second run on the same instance finds it already disposed.
        /// </summary>
        private Fenrorix.IO.File tempFile;

        /// <summary>
        /// Maps a page id, in the form GetPageId builds, to the zero-based page index in the import
        /// PDF. Callers add one because PdfReader counts pages from 1.
        /// </summary>
        private Dictionary<string, int> exhibitPageCount;
        /// <summary>
        /// Exhibit numbers that the import PDF holds current pages for; an entry whose exhibit
        /// number is in this set is copied rather than decoded. With no import PDF the set stays
        /// empty, so every entry is decoded.
        /// </summary>
        private HashSet<string> exhibitNames;
        /// <summary>
        /// Page ids of import pages that carry the marker property tested in InitImportHash; an
        /// imported page found here turns its entry's outline red.
        /// </summary>
        private HashSet<string> processedExhibits;
        /// <summary>
        /// Reader over the import PDF; it must stay open until the output document is disposed,
        /// because iText writes the content of imported pages when the writer closes.
        /// </summary>
        private PdfReader importReader;

        /// <summary>
        /// Both fonts are the same non-embedded Times Roman face, so widths measured with one match
        /// text drawn with the other; labelFont measures and draws message text, titleFont draws
        /// the page label and details.
        /// </summary>
        private BaseFont labelFont;
        private BaseFont titleFont;

        /// <summary>
        /// Read once from Common in the constructor; when true, every page gets its own gray child
        /// outline under its entry's outline.
        /// </summary>
        private bool markImportedImages;

        /// <summary>
        /// When true, DrawImage draws only the images picked by its modulus test and writes a
        /// message on the rest.
        /// </summary>
        private bool demoMode;

        private const float LabelFontSize = 12;
        /// <summary>
        /// Sizes are in PDF points at 72 per inch: 8.5 × 72 = 612 points for a letter-width page
        /// and 8 × 72 = 576 points for the image width.
        /// </summary>
        private const float PageWidth = 8.5F * 72;
        private const float ImageWidth = 8 * 72;
        private const float LineSpacing = 1.1F;
        private const float SepPageLineWidth = 0.08F * 72; // 5.76 points
        private const float SepPageTitleLeft = 18;
        /// <summary>
        /// Text area of a separator page in points; its width, 573.388, leaves about 19.3 points
        /// beside it on a 612-point page.
        /// </summary>
        private const float TextAreaWidth = 573.388F;
        private const float TextAreaTop = 731.136F;
        private const float TextAreaLeft = 19.306F;

        /// <summary>
        /// XMP namespace of the exhibit page properties.
        /// </summary>
        public const string FenrorixNamespace = "http://exhibits.example/xmp/1.0/";

        #endregion

        #region construction

        /// <summary>
        /// Each instance owns one temporary file and its fonts; a run reuses them rather than
        /// creating its own.
        /// </summary>
        public SSPdfWriter()
        {
            this.tempFile = Fenrorix.IO.File.CreateTemporary();
            // CP1252 limits the drawable characters to that code page; NOT_EMBEDDED works here
            // because Times Roman is one of the standard PDF fonts that viewers supply.
            this.labelFont = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
            this.titleFont = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
            this.markImportedImages = Common.MarkImportedImages;
        }

        /// <summary>
        /// Runs once, before the first use of the type, so ApplyAbbreviations can rely on a filled
        /// map from any instance or static call.
        /// </summary>
        static SSPdfWriter()
        {
            abbrs = new Dictionary<string, string>();
            InitAbbreviations();
        }

        #endregion

        #region events

        /// <summary>
        /// Occurs when image processing is about to start.
        /// </summary>
        public event EventHandler Started;

        /// <summary>
        /// Occurs when processing images any time after the Started event
        /// and before any Complete event.
        /// </summary>
        public event EventHandler Progress;

        /// <summary>
        /// Occurs when image processing completes, but not after a
        /// Stopped event.
        /// </summary>
        public event EventHandler Complete;

        /// <summary>
        /// Occurs when image processing is stopped.
        /// </summary>
        public event EventHandler Stopped;

        #endregion

        #region properties and inspectors


        /// <summary>
        /// Gets the overall index of the image about to be processed
        /// or currently being processed.
        /// </summary>
        /// <value>The overall index of the image about to be processed
        /// or currently being processed.</value>
        public int OverallImageIndex
        {
            // Handlers read this during Progress; after each entry it equals the sum of
            // NaturalImageCount of all entries finished so far, and after a full run it equals
            // TotalImageCount.
            get { return this.overallImageIndex; }
        }


        /// <summary>
        /// Gets the total count of all images in the index.
        /// </summary>
        /// <value>The total count of all images in the index.</value>
        public int TotalImageCount
        {
            get { return this.overallImageCount; }
        }


        /// <summary>
        /// Get the process log.
        /// </summary>
        /// <value>The log object produced from the last
        /// process execution.</value>
        public SSBuildPdfLog Log
        {
            get { return this.log; }
        }


        /// <summary>
        /// Gets the number of errors that occurred during
        /// the last processing execution.
        /// </summary>

        public int ErrorCount
        {
            get
            {
                return this.pdfErrors;
            }
        }


        /// <summary>
        /// Gets the number of warnings that occurred during 
        /// the last processing execution.
        /// </summary>

        public int WarningCount
        {
            get
            {
                return this.pdfWarnings;
            }
        }


        /// <summary>
        /// Gets the name of the input file (the multi-page TIFF File)
        /// for the image currently being saved.
        /// </summary>

        /// <value>The name of the input file for the current image</value>
        public string CurrentFile
        {
            get
            {
                return this.currentFile;
            }
        }


        /// <summary>
        /// Gets the index of the image currently being saved.
        /// </summary>

        /// <value>The index of the current image</value>
        public int CurrentImageIndex
        {
            get
            {
                return this.currentImageIndex;
            }
        }


        /// <summary>
        /// Gets the total number of images in the current file.
        /// </summary>

        /// <value>The total number of images (on all pages) in the current file.</value>
        public int CurrentImageCount
        {
            get
            {
                return this.currentImageCount;
            }
        }


        #endregion


        #region methods



        /// <summary>
        /// Asynchronously cancels writing the PDF.
        /// </summary>
        public void CancelWrite()
        {
            // Only sets the flag: the entry under way still finishes, the document is still
            // closed, Stopped is raised instead of Complete, and the partial log is returned.
            this.cancelWrite = true;
        }


        #endregion

        #region PDF processing


        /// <summary>
        /// Builds a PDF and logs any errors that occurred along the way.
        /// </summary>
        /// <param name="docIdx">Source documents</param>
        /// <param name="outputFile">Destination file</param>
        /// <param name="importPdf">If non-null a file containing pages to import.</param>
        /// <param name="source">Where the source documents are read from.</param>
        /// <param name="demoMode">True to draw only part of the images.</param>
        /// <returns>The final build log</returns>
        public SSBuildPdfLog WritePdf(SSDocumentIndex docIdx, string outputFile, string importPdf, EdibSource source,
            bool demoMode)
        {
            // Kept in a field because DrawImage, several calls down, decides per image whether to
            // draw.
            this.demoMode = demoMode;

            // Clearing the flag here lets an instance that was cancelled run again.
            this.cancelWrite = false;
            this.pdfErrors = 0;

            this.docIdx = docIdx;
            // Counted before Started is raised, so handlers see TotalImageCount from the first
            // event on.
            this.overallImageCount = CountTotalImages();
            this.overallImageIndex = 0;

            // Log.
            Common.Logger.Log(
                "Writing Pdf for {0} totalImages. OutputFile={1}", 
                docIdx.ClaimantName, 
                System.IO.Path.GetFileName(outputFile));

            // Claimant and claim fields copied into the document information; an SSN that is null
            // becomes 0 through GetValueOrDefault.
            FenrorixPdfInfo info = new FenrorixPdfInfo();
            info.Version = Common.FenrorixVersion.ToString();
            info.Exhibited = docIdx.Exhibited;
            info.Ssn = docIdx.Ssn.GetValueOrDefault();
            info.ClaimantName = docIdx.ClaimantName;
            info.ClaimType = docIdx.ClaimType;
            info.LastChange = docIdx.LastChange;
            info.LastInsured = docIdx.LastInsured;
            info.AllegedOnset = docIdx.AllegedOnset;
            info.Application = docIdx.Application;

            bool compressed = Common.CompressPdf;

            // The outer finally disposes the temporary file on every path; exceptions from
            // building are not caught here and reach the caller after cleanup.
            try
            {
                this.log = new SSBuildPdfLog();

                // Opened outside the inner try, so a constructor failure skips the inner finally
                // and only the temporary file gets cleaned up.
                FenrorixPdfDocument pdf =
                    new FenrorixPdfDocument(outputFile, FenrorixSettings.UseLandscapeForToc, info);

                // Stays null until the first entry with an exhibit number adds a label range;
                // GenImages_Section passes it by reference so labels pile up across sections.
                PdfPageLabels lbl = null;

                try
                {
                    int sectionCount = docIdx.Sections.Count;

                    this.exhibitNames = new HashSet<string>();

                    // All three import structures are created before InitImportHash runs, because
                    // it fills them.
                    if (importPdf != null)
                    {
                        this.exhibitPageCount = new Dictionary<string, int>();
                        this.processedExhibits = new HashSet<string>();

                        // Open the import PDF file.
                        this.importReader = new PdfReader(importPdf);
                        // Set before any page is read, since it changes how the reader keeps the
                        // objects it has read.
                        this.importReader.Appendable = true;

                        // Initialize the hash of all exhibits already in that file.
                        InitImportHash();
                    }

                    // Index and list pages are written before any image page, so they come first
                    // in the file, and Started is raised only once they are done.
                    ProcessExhibit(pdf, docIdx, compressed);
                    OnStarted(new EventArgs());

                    // Iterate through the sections
                    int imgCount = 0;
                    int sectionIdx = 0;
                    while (sectionIdx < sectionCount && !this.cancelWrite)
                    {
                        // The label collection goes by reference because the first labeled entry
                        // creates it.
                        GenImages_Section(pdf, ref lbl, source, docIdx, sectionIdx, ref imgCount);

                        sectionIdx += 1;
                    }

                    // Page labels are attached only when at least one range was added, so a run
                    // without exhibit numbers writes none.
                    if (lbl != null)
                    {
                        pdf.writer.PageLabels = lbl;
                    }
                }
                finally
                {
                    // Close.
                    pdf.Dispose();

                    // Finally close the file we read from if opened.
                    if (this.importReader != null)
                    {
                        // A failure to close the reader is logged as a warning so it cannot hide
                        // an exception already thrown inside the try.
                        try
                        {
                            this.importReader.Close();
                        }
                        catch (Exception ex)
                        {
                            Common.Logger.LogWarning(ex);
                        }
                    }
                }


                // Success or not we are done ...
                if (!this.cancelWrite)
                {
                    // A last Progress comes before Complete so handlers see the final index before
                    // the finish.
                    OnProgress(new EventArgs());
                    OnComplete(new EventArgs());

                    Common.Logger.Log("<Exhibit fileName='{0}' />", System.IO.Path.GetFileName(outputFile));
                }
                else
                {
                    OnStopped(new EventArgs());

                    Common.Logger.Log(
                        "<WritePdfWithImport status='Aborted' fileName='{0}' />",
                        System.IO.Path.GetFileName(outputFile));
                }
                return this.log;
            }
            finally
            {
                // Reached even when building threw; a failure to dispose is only logged so the
                // original exception, if any, still propagates.
                if (!this.tempFile.IsDisposed)
                {
                    try
                    {
                        this.tempFile.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Common.Logger.LogWarning(ex);
                    }
                }
            }
        }



        #region Image processing

        /// <summary>
        /// Writes every entry of one section. The section outline starts null and is created by the
        /// first page written, then shared by reference with each later entry of the section.
        /// </summary>
        private void GenImages_Section(FenrorixPdfDocument pdf, ref PdfPageLabels pageLabels,
            EdibSource source,
            SSDocumentIndex docIdx, int sectionIdx, ref int imgCount)
        {
            SSDocumentSection section = docIdx.Sections[sectionIdx];

            PdfOutline currExhibitPage = null;

            // Overall index at the start of the section; after the loop it moves to this start
            // plus the image counts of the entries reached, for example 10 + 3 + 4 = 17 for
            // entries of three and four images.
            int prevCount = this.overallImageIndex;
            int sectionImageCount = 0;

            int total = section.Entries.Count;
            // The cancel flag is checked before each entry, so entries not reached add nothing to
            // sectionImageCount.
            for (int i = 0; i < total && !this.cancelWrite; i++)
            {
                ProcessExhibitEntry(pdf, ref currExhibitPage, ref pageLabels, source,
                    docIdx, sectionIdx, i, ref sectionImageCount, ref imgCount);
            }

            this.overallImageIndex = prevCount + sectionImageCount;
        }


        /// <summary>
        /// Writes the pages of one entry, copying them from the import PDF or decoding them from
        /// the source, logs the outcome, draws error pages for images it could not reach, and adds
        /// one log entry to the run.
        /// </summary>
        private void ProcessExhibitEntry(FenrorixPdfDocument pdf, ref PdfOutline outline,
            ref PdfPageLabels pageLabels,
            EdibSource source,
            SSDocumentIndex docIdx, int sectionIdx, int entryIdx, ref int sectionImageCount, ref int imgCount)
        {
            // Fetch the current section from the index.
            SSDocumentSection section = docIdx.Sections[sectionIdx];

            // Fetch the current entry in the index.
            SSDocumentEntry docEntry = section.Entries[entryIdx];

            // Overall index at entry start; the progress position of image imgIdx is prevCount +
            // imgIdx, and the entry ends at prevCount + NaturalImageCount.
            int prevCount = this.overallImageIndex;
            string inputFile = docEntry.NaturalFileName;

            // Added to the run log at the very end, whatever the outcome.
            SSBuildPdfLogEntry logEntry = new SSBuildPdfLogEntry(docEntry.NaturalImageCount);
            logEntry.FileName = inputFile;
            // Added before any work, so the section total counts this entry even if it fails.
            sectionImageCount = sectionImageCount + docEntry.NaturalImageCount;

            int imagesDone = 0;
            string errorDescription = null;

            // Total number of pages of this entry in the destination file, if known.
            string importDest = docEntry.Fields["_IMPORT_DEST"];
            // Stays -1 when the field is empty or not a number, which turns off the count check
            // below.
            int relocatedTotal = -1;
            if (!String.IsNullOrEmpty(importDest))
            {
                try
                {
                    // A parse failure is swallowed, leaving -1 and so no check.
                    relocatedTotal = Int32.Parse(importDest);
                }
                catch
                {
                }
            }

            string exhibitNo = null;
            string details = null;
            string outlineText = null;
            // Supplies the exhibit number, the header text drawn beside the page label and the
            // outline text for this entry.
            FillDefaultValues(docEntry, ref exhibitNo, ref details, ref outlineText);

            // Should the current input be imported.
            bool import = this.exhibitNames.Contains(exhibitNo);

            PdfOutline entryOutline = null;
            RandomAccessFileOrArray raf = null;
            StringBuilder desc = new StringBuilder();
            try
            {
                int total = docEntry.NaturalImageCount;

                // Save these values for the external ... properties.
                this.currentImageCount = total;
                this.currentFile = inputFile;

                // Open the input file.
                Stream stream = null;
                // A missing file is not an error here: the stream stays null, raf stays null, and
                // each image then fails with a PdfWriteException and gets an error page.
                if (!import)
                {
                    try
                    {
                        stream = source.OpenStream(inputFile);
                    }
                    catch (FileNotFoundException)
                    {
                        // Handled below (NULL stream) and logged.
                    }
                }

                if (!import && stream != null)
                {
                    // The Stream constructor of RandomAccessFileOrArray reads the whole stream
                    // into memory, so the stream can be disposed right away while raf remains
                    // usable.
                    using (stream)
                        raf = new RandomAccessFileOrArray(stream);
                }

                // Check that everything is accounted for.
                if (!import && relocatedTotal >= 0 && relocatedTotal != total)
                {
                    desc = new StringBuilder();
                    // Plural suffix: a total of 1 gives "image", any other total gives "images".
                    string s = relocatedTotal != 1 ? "s" : "";
                    desc.AppendFormat(
                         "<Error code='A' severity='Error' total='{0}' message='Total images ont match destination total of {0} image{1}' />",
                         relocatedTotal, s);
                    if (exhibitNo != null)
                    {
                        desc.AppendFormat(PropertyNameTable.GetString(15515), exhibitNo);
                    }
                    else
                    {
                        desc.Append(PropertyNameTable.GetString(15538));
                    }
                    s = total != 1 ? "s" : "";
                    desc.AppendFormat(PropertyNameTable.GetString(15561), total, s);
                    // With 7 images against 5 recorded the text says some pages will not be
                    // imported; with 3 against 5 it says some will be overwritten.
                    if (total > relocatedTotal)
                    {
                        desc.Append(
                            "<Info code='i0' message='Some pages will not be imported (check for exhibit no reuse)' />");
                    }
                    else
                    {
                        desc.Append("<Info code='j0' message='Some pages will be overwritten' />");
                    }
                    logEntry.Warnings.Add(desc.ToString());
                    this.pdfWarnings += 1;
                }

                // One output page per image, imported or decoded; this loop does not test the
                // cancel flag, so an entry in progress runs to its end.
                for (int imgIdx = 0; imgIdx < total; imgIdx++)
                {
                    // The same id goes into the page metadata and into exhibitPageCount, which is
                    // how an imported page is found again in a later run.
                    string pageId = GetPageId(sectionIdx, entryIdx, exhibitNo, imgIdx);
                    // The page type passed here is the same table string InitImportHash compares a
                    // page's type against, so pages written by this code can serve as import pages
                    // later.
                    pdf.NewPage(PropertyNameTable.GetString(15784), pageId, exhibitNo);
                    int pageNumber = pdf.writer.PageNumber;

                    // A label range starts at the first page of each entry. With an exhibit number
                    // the pages read as the number, "@", then 1, 2, 3; without one, a range is
                    // added only if labels already exist, so the previous exhibit's numbering does
                    // not run on.
                    if (imgIdx == 0)
                    {
                        if (exhibitNo != null)
                        {
                            if (pageLabels == null)
                            {
                                pageLabels = new PdfPageLabels();
                            }
                            pageLabels.AddPageLabel(new PdfPageLabels.PdfPageLabelFormat(
                                pageNumber, PdfPageLabels.DECIMAL_ARABIC_NUMERALS, exhibitNo + "@", 1));
                        }
                        else if (pageLabels != null)
                        {
                            pageLabels.AddPageLabel(new PdfPageLabels.PdfPageLabelFormat(
                                pageNumber, PdfPageLabels.DECIMAL_ARABIC_NUMERALS,
                                String.Format(PropertyNameTable.GetString(15804), sectionIdx, entryIdx), 1));
                        }
                    }

                    // Created on the first page written in the section, so a section without
                    // images gets no outline item.
                    if (outline == null)
                    {
                        outline = new PdfOutline(pdf.outlineRoot,
                            new PdfDestination(PdfDestination.XYZ, IntConstants.GetFloat(3248),
                                IntConstants.GetFloat(3252), IntConstants.GetFloat(3256)),
                            new PdfString(section.Title));
                        outline.Color = iTextSharp.text.BaseColor.BLUE;
                        outline.Style = iTextSharp.text.Font.BOLD;
                    }

                    // Created once per entry, on its first page; its text carries the image count
                    // and the singular or plural word chosen by that count.
                    if (entryOutline == null)
                    {
                        entryOutline = new PdfOutline(outline,
                            new PdfDestination(PdfDestination.XYZ, IntConstants.GetFloat(3268),
                                IntConstants.GetFloat(3272), IntConstants.GetFloat(3276)),
                            String.Format(PropertyNameTable.GetString(15821), outlineText, this.currentImageCount,
                                this.currentImageCount == 1
                                    ? PropertyNameTable.GetString(14997)
                                    : PropertyNameTable.GetString(14986)));
                    }

                    // The import page comes from exhibitPageCount, which holds zero-based indexes,
                    // hence the + 1. A page id missing from it throws here; the generic catch
                    // below then ends the entry with an error.
                    if (import)
                    {
                        PdfImportedPage page = pdf.writer.GetImportedPage(this.importReader,
                            this.exhibitPageCount[pageId] + 1);
                        pdf.directContent.AddTemplate(page, 0, 0);

                        // Carries the link annotations of the import page onto the page just
                        // filled.
                        CopyOutlines(this.importReader,
                            this.exhibitPageCount[pageId] + 1,
                            pdf.writer);

                        if (this.markImportedImages && entryOutline != null)
                        {
                            // Pages not marked as processed get a gray child outline; one marked
                            // page is enough to turn the whole entry outline red.
                            if (!this.processedExhibits.Contains(pageId))
                            {
                                PdfOutline imported = new PdfOutline(entryOutline,
                                    new PdfDestination(PdfDestination.XYZ, IntConstants.GetFloat(3304),
                                        IntConstants.GetFloat(3308), IntConstants.GetFloat(3312)),
                                    new PdfString(String.Format(PropertyNameTable.GetString(15848),
                                        imgIdx + 1, docEntry.NaturalImageCount)));
                                imported.Color = iTextSharp.text.BaseColor.GRAY;
                            }
                            else
                            {
                                entryOutline.Color = iTextSharp.text.BaseColor.RED;
                            }
                        }
                    }
                    else
                    {
                        pdf.AddLinkToIndex();

                        SSBuildPdfLogImageEntry logImage = new SSBuildPdfLogImageEntry();
                        // Label such as exhibit number, separator, 1-based image number,
                        // separator, image count; without an exhibit number it starts with the
                        // image number.
                        desc = new StringBuilder();
                        if (exhibitNo != null)
                        {
                            desc.Append(exhibitNo);
                            desc.Append(PropertyNameTable.GetString(15883));
                        }
                        desc.Append(imgIdx + 1);
                        desc.Append(PropertyNameTable.GetString(15890));
                        desc.Append(this.currentImageCount);
                        string pageLabel = desc.ToString();

                        // Set the Current Image-related Property values for outside inspection.
                        this.currentImageIndex = imgIdx;
                        this.overallImageIndex = prevCount + imgIdx;
                        OnProgress(new EventArgs());

                        string imageError = null;
                        try
                        {
                            // A null raf means the file could not be opened; throwing here sends
                            // it through the same error path as a decode failure.
                            if (raf == null)
                            {
                                throw new PdfWriteException(PropertyNameTable.GetString(15899));
                            }

                            DrawImage(pdf, pageLabel, details, source, section, docEntry, imgIdx,
                                entryOutline, raf, ref imgCount);
                        }
                        catch (DocumentException ex)
                        {
                            Common.Logger.LogWarning(ex);
                            imageError = PropertyNameTable.GetString(16296) + ex.Message;
                        }
                        catch (IOException ex)
                        {
                            Common.Logger.LogWarning(ex);
                            imageError = PropertyNameTable.GetString(16345) + ex.Message;
                        }
                        catch (PdfWriteException ex)
                        {
                            Common.Logger.LogWarning(ex);
                            imageError = ex.Message;
                        }
                        catch (Exception ex)
                        {
                            Common.Logger.LogWarning(ex);
                            imageError = String.Format(PropertyNameTable.GetString(16372),
                                ex.GetType().Name, ex.Message);
                        }

                        // A failed image still gets its page: labels, the error text and page
                        // metadata, plus a red outline and one error in the count.
                        if (imageError != null)
                        {
                            if (entryOutline != null)
                            {
                                entryOutline.Color = iTextSharp.text.BaseColor.RED;
                            }

                            this.pdfErrors += 1;
                            logImage.Errors.Add(imageError);
                            DrawLabels(pdf, pageLabel, details);
                            DrawMessage(pdf, PropertyNameTable.GetString(16214) + imageError,
                                IntConstants.GetFloat(3348));
                            pdf.AddPageMetadata(PropertyNameTable.GetString(16285), PropertyNameTable.GetString(5565));
                        }

                        // Counts pages finished whether or not their image drew, so after an outer
                        // failure the loops below start at the first image with no page.
                        imagesDone += 1;
                        logEntry.Images.Add(logImage);
                    }
                }
            }
            catch (IOException ex)
            {
                Common.Logger.LogWarning(ex);
                errorDescription = PropertyNameTable.GetString(16449) + ex.Message;
            }
            catch (Exception ex)
            {
                Common.Logger.LogWarning(ex);
                errorDescription = String.Format(PropertyNameTable.GetString(16480),
                    ex.GetType().Name, ex.Message);
            }
            finally
            {
                // raf is closed on every path, including when the entry was imported and raf was
                // never opened.
                if (raf != null)
                    raf.Close();
                raf = null;
            }

            if (entryOutline != null)
            {
                // Entry outlines are shown collapsed, so per-image children stay hidden until the
                // reader expands them.
                entryOutline.Open = false;
            }

            int entryTotal = docEntry.NaturalImageCount;
            // Example: an entry of 5 images that stops after 2 gets 3 more errors, 3 image log
            // entries and error pages for images 3 to 5.
            if (errorDescription != null)
            {
                if (entryOutline != null)
                {
                    entryOutline.Color = iTextSharp.text.BaseColor.RED;
                }

                logEntry.Errors.Add(errorDescription);
                string summary = String.Format(PropertyNameTable.GetString(16539),
                    imagesDone, entryTotal, entryTotal != 1 ? "s" : "");

                // Every image not written is an error of its own.
                for (int i = imagesDone; i < this.currentImageCount; i++)
                {
                    this.pdfErrors += 1;
                    SSBuildPdfLogImageEntry missing = new SSBuildPdfLogImageEntry();
                    missing.Errors.Add(PropertyNameTable.GetString(16634));
                    logEntry.Images.Add(missing);
                }
                logEntry.Summary = summary;

                // Write an error page for each of them.
                for (int i = imagesDone; i < this.currentImageCount && !this.cancelWrite; i++)
                {
                    string pageId = GetPageId(sectionIdx, entryIdx, exhibitNo, i);
                    try
                    {
                        // Image 0 reuses the page already current instead of starting one, since
                        // no page of its own exists yet.
                        if (i > 0)
                        {
                            pdf.NewPage(PropertyNameTable.GetString(15784), pageId, exhibitNo);
                            pdf.AddLinkToIndex();
                        }

                        desc = new StringBuilder();
                        if (exhibitNo != null)
                        {
                            desc.AppendFormat(PropertyNameTable.GetString(16751), exhibitNo);
                        }
                        desc.AppendFormat(PropertyNameTable.GetString(16764), i + 1, this.currentImageCount);
                        string pageLabel = desc.ToString();
                        DrawLabels(pdf, pageLabel, details);
                        string message = PropertyNameTable.GetString(16214) + errorDescription;
                        DrawMessage(pdf, message, IntConstants.GetFloat(3396));
                        pdf.AddPageMetadata(PropertyNameTable.GetString(16285), PropertyNameTable.GetString(5565));
                    }
                    catch (Exception ex)
                    {
                        // A failure while drawing one error page is logged, and the loop goes on
                        // with the next.
                        Logger2.LogException(ex);
                    }
                }
            }
            else if (logEntry.WarningCount > 0)
            {
                if (entryOutline != null)
                {
                    entryOutline.Color = iTextSharp.text.BaseColor.RED;
                }

                string summary = String.Format(PropertyNameTable.GetString(16785),
                    logEntry.WarningCount, entryTotal, entryTotal != 1 ? "s" : "");
                Common.Logger.Log(summary);
                logEntry.Summary = summary;
            }
            else
            {
                // Notices appear in the summary only when there are any, with a plural suffix for
                // counts other than 1.
                int notices = logEntry.NoticeCount;
                string noticeText = notices > 0
                    ? String.Format(PropertyNameTable.GetString(16846), notices, notices != 1 ? "s" : "")
                    : "";
                string summary = String.Format(PropertyNameTable.GetString(16899), entryTotal, noticeText);
                Common.Logger.Log(summary);
                logEntry.Summary = summary;
            }

            // Jumps to the entry end even if images failed or were skipped, keeping the overall
            // index consistent with TotalImageCount.
            this.overallImageIndex = prevCount + docEntry.NaturalImageCount;

            this.log.Entries.Add(logEntry);
        }


        /// <summary>
        /// Gets the identifier of a page of the exhibit file.
        /// </summary>
        public string GetPageId(int sectionIdx, int entryIdx, string exhibitNo, int imageIndex)
        {
            // Ids count images from zero. An exhibit number gives e.g. "1A@2"; without one,
            // section 0, entry 4, image 1 gives "1@4@1", since the section index is raised by one
            // before formatting.
            if (exhibitNo != null)
            {
                return String.Format("{0}@{1}", exhibitNo, imageIndex);
            }

            return String.Format("{0}@{1}@{2}",
                ++sectionIdx, entryIdx, imageIndex);
        }


        /// <summary>
        /// Fills the exhibit number, the header text and the outline text from the entry fields;
        /// the type and date pass through ApplyAbbreviations first.
        /// </summary>
        private void FillDefaultValues(
            SSDocumentEntry docEntry,
            ref string exhibitNo,
            ref string details,
            ref string outlineText)
        {
            SSDocumentEntry.FieldsCollection fields = docEntry.Fields;

            // Parse some fields
            exhibitNo = fields.TryGetValue("EXHIBIT-NAME", "ExhibitName", "_EXHIBIT_NAME");
            string exhibitType = ApplyAbbreviations(docEntry.FileType);

            fields = docEntry.Fields;
            string exhibitDate = ApplyAbbreviations(fields.TryGetValue(
                PropertyNameTable.GetString(14633), PropertyNameTable.GetString(14646)));

            string firstFrom = docEntry.Fields[PropertyNameTable.GetString(14669)];
            string firstTo = docEntry.Fields[PropertyNameTable.GetString(14688)];
            string secondValue = docEntry.Fields[PropertyNameTable.GetString(14703)];

            fields = docEntry.Fields;
            string thirdValue = fields.TryGetValue(
                PropertyNameTable.GetString(14730), PropertyNameTable.GetString(14757));
            string fourthValue = docEntry.Fields[PropertyNameTable.GetString(14808)];

            StringBuilder detailText = new StringBuilder();
            StringBuilder outline = new StringBuilder();

            // The outline text is built in order: exhibit number, type, date, then one range or
            // value; a separator is added before the type only when a number precedes it.
            if (exhibitNo != null)
            {
                outline.AppendFormat(PropertyNameTable.GetString(16989), exhibitNo);
            }
            if (exhibitType != null)
            {
                detailText.AppendFormat(PropertyNameTable.GetString(16998), exhibitType);
                outline.AppendFormat(PropertyNameTable.GetString(14846),
                    exhibitNo != null ? PropertyNameTable.GetString(17015) : "", exhibitType);
            }
            if (exhibitDate != null)
            {
                detailText.AppendFormat(PropertyNameTable.GetString(16998), exhibitDate);
                outline.AppendFormat(PropertyNameTable.GetString(17020), exhibitDate);
            }

            string rangeValue = null;
            string rangeLabel = null;
            // Only one range or value is shown, by priority: both range ends, then a single end,
            // then the second, third and fourth fields, with a label that names which one was
            // used.
            if (firstFrom != null && firstTo != null)
            {
                detailText.AppendFormat(PropertyNameTable.GetString(17031), firstFrom, firstTo);
                outline.AppendFormat(PropertyNameTable.GetString(17076), firstFrom, firstTo);
            }
            else if (firstFrom != null || firstTo != null)
            {
                rangeLabel = PropertyNameTable.GetString(17115);
                rangeValue = firstFrom ?? firstTo;
            }
            else if (secondValue != null)
            {
                rangeLabel = PropertyNameTable.GetString(17132);
                rangeValue = secondValue;
            }
            else if (thirdValue != null)
            {
                rangeLabel = PropertyNameTable.GetString(17149);
                rangeValue = thirdValue;
            }
            else if (fourthValue != null)
            {
                rangeLabel = PropertyNameTable.GetString(17166);
                rangeValue = fourthValue;
            }

            // A single value chosen above is written as a label plus that value into both texts.
            if (rangeValue != null)
            {
                detailText.AppendFormat(PropertyNameTable.GetString(17183), rangeLabel, rangeValue);
                outline.AppendFormat(PropertyNameTable.GetString(17210), rangeLabel, rangeValue);
            }

            details = detailText.ToString();
            outlineText = outline.ToString();
        }



        /// <summary>
        /// Sums NaturalImageCount over all entries, e.g. sections holding entries of 3 and 4 images
        /// and of 2 images give 9; an empty index gives 0.
        /// </summary>
        private int CountTotalImages()
        {
            int ret = 0;
            foreach (SSDocumentSection section in this.docIdx.Sections)
            {
                foreach (SSDocumentEntry e in section.Entries)
                {
                    ret += e.NaturalImageCount;
                }
            }
            return ret;
        }


        /// <summary>
        /// Gets the image for one page through a chain of decoders, each tried only if the ones
        /// before it gave nothing, then draws it under the labels, or writes a message in demo
        /// mode, or throws when nothing decoded.
        /// </summary>
        private void DrawImage(FenrorixPdfDocument pdf,
            string pageLabel,
            string details,
            EdibSource source,
            SSDocumentSection section,
            SSDocumentEntry docEntry,
            int imgIdx,
            PdfOutline outline,
            RandomAccessFileOrArray raf,
            ref int imgCount)
        {
            // Outside demo mode every image is drawn; in demo mode only those whose running count
            // gives the configured remainder are drawn. imgCount is raised only later, so the test
            // uses the count before this image.
            bool draw = !this.demoMode ||
                imgCount % IntConstants.GetInt(3492) == IntConstants.GetInt(3496);

            // When marking is on, each drawn page gets a gray child outline showing its 1-based
            // number and the entry's image count.
            if (this.markImportedImages)
            {
                PdfOutline imageOutline = new PdfOutline(outline,
                    new PdfDestination(PdfDestination.XYZ, IntConstants.GetFloat(3508),
                        IntConstants.GetFloat(3512), IntConstants.GetFloat(3516)),
                    new PdfString(String.Format(PropertyNameTable.GetString(15848),
                        imgIdx + 1, docEntry.NaturalImageCount)));
                imageOutline.Color = iTextSharp.text.BaseColor.GRAY;
            }

            iTextSharp.text.Image img = null;
            try
            {
                // GetTiffImage counts pages from 1, hence imgIdx + 1; failures are only logged so
                // the next decoder can try.
                img = TiffImage.GetTiffImage(raf, imgIdx + 1);
            }
            catch (Exception ex)
            {
                Common.Logger.LogWarning(ex);
            }

            string tif1 = null;
            string tif2 = null;
            // The source is copied to a temporary file only when the first decoder failed; the
            // LibTiff step can fall back on this raw copy.
            if (img == null)
            {
                // Copy the source into a file.
                tif1 = System.IO.Path.GetTempFileName();
                using (Stream s = source.OpenStream(docEntry.NaturalFileName))
                {
                    using (Stream fs = new FileStream(tif1, FileMode.Create, FileAccess.Write))
                    {
                        s.CopyTo(fs);
                    }
                }
            }

            // Let WPF decode the page and write it as a plain TIFF. It is a method of its own,
            // because a method that names WPF types fails as a whole where WPF is missing (Mono).
            if (img == null)
            {
                try
                {
                    // DrawImageWpf may replace tif1 with a new file; taking it by reference keeps
                    // the finally below deleting whichever file is current.
                    img = DrawImageWpf(source, docEntry, imgIdx, ref tif1);
                }
                catch (Exception ex)
                {
                    Common.Logger.LogWarning(ex);
                }
            }

            // Still couldnt get an image? Rewrite the TIFF uncompressed.
            if (img == null)
            {
                try
                {
                    // The output file is created on first use and deleted in the finally at the
                    // end.
                    if (tif2 == null)
                    {
                        tif2 = System.IO.Path.GetTempFileName();
                    }

                    using (BitMiracle.LibTiff.Classic.Tiff image = BitMiracle.LibTiff.Classic.Tiff.Open(tif1, "r"))
                    {
                        // When the WPF step failed before writing, tif1 may still be the raw copy,
                        // or null if no copy was made; a raw multi-page copy is read at the page's
                        // own directory, and a null path makes Open fail and the exception is logged.
                        if (image.NumberOfDirectories() > 1)
                        {
                            // LibTiff counts directories from zero, so the zero-based imgIdx names
                            // the page; a single-directory file, such as the one the WPF step
                            // writes, is read as is.
                            image.SetDirectory((short)imgIdx);
                        }
                        using (BitMiracle.LibTiff.Classic.Tiff output = BitMiracle.LibTiff.Classic.Tiff.Open(tif2, "w"))
                        {
                            int width = image.GetField(BitMiracle.LibTiff.Classic.TiffTag.IMAGEWIDTH)[0].ToInt();
                            int height = image.GetField(BitMiracle.LibTiff.Classic.TiffTag.IMAGELENGTH)[0].ToInt();

                            BitMiracle.LibTiff.Classic.FieldValue[] value =
                                image.GetField(BitMiracle.LibTiff.Classic.TiffTag.BITSPERSAMPLE);
                            // The bit depth, samples per pixel and photometric tags are copied
                            // only when present, so absent tags are left unset on the output.
                            int? bitsPerSample = (value == null || value.Length == 0 ?
                                default(int?) : value[0].ToInt());

                            value = image.GetField(BitMiracle.LibTiff.Classic.TiffTag.SAMPLESPERPIXEL);
                            int? samplesPerPixel = (value == null || value.Length == 0 ?
                                default(int?) : value[0].ToInt());

                            value = image.GetField(BitMiracle.LibTiff.Classic.TiffTag.PHOTOMETRIC);
                            BitMiracle.LibTiff.Classic.Photometric? photometric =
                                (value == null || value.Length == 0 ?
                                (BitMiracle.LibTiff.Classic.Photometric?)null :
                                (BitMiracle.LibTiff.Classic.Photometric)value[0].ToInt());

                            output.SetField(BitMiracle.LibTiff.Classic.TiffTag.IMAGEWIDTH, width);
                            output.SetField(BitMiracle.LibTiff.Classic.TiffTag.IMAGELENGTH, height);
                            if (bitsPerSample.HasValue)
                            {
                                output.SetField(BitMiracle.LibTiff.Classic.TiffTag.BITSPERSAMPLE, bitsPerSample.Value);
                            }
                            if (samplesPerPixel.HasValue)
                            {
                                output.SetField(BitMiracle.LibTiff.Classic.TiffTag.SAMPLESPERPIXEL, samplesPerPixel.Value);
                            }
                            if (photometric.HasValue)
                            {
                                output.SetField(BitMiracle.LibTiff.Classic.TiffTag.PHOTOMETRIC, photometric.Value);
                            }
                            // The copy is written contiguous and uncompressed so iText can read it
                            // without the decoder it lacked for the source.
                            output.SetField(BitMiracle.LibTiff.Classic.TiffTag.PLANARCONFIG,
                                BitMiracle.LibTiff.Classic.PlanarConfig.CONTIG);
                            output.SetField(BitMiracle.LibTiff.Classic.TiffTag.COMPRESSION,
                                BitMiracle.LibTiff.Classic.Compression.NONE);

                            // Copies row by row with a buffer of the input scanline size; the row
                            // layout is unchanged because compression is the only thing that
                            // differs.
                            byte[] buffer = new byte[image.ScanlineSize()];
                            for (int row = 0; row < height; row++)
                            {
                                image.ReadScanline(buffer, row);
                                output.WriteScanline(buffer, row);
                            }
                        }
                    }

                    // The rewritten file holds one page, so it is read as page 1.
                    RandomAccessFileOrArray raf3 = new RandomAccessFileOrArray(tif2);
                    try
                    {
                        img = TiffImage.GetTiffImage(raf3, 1);
                    }
                    finally
                    {
                        raf3.Close();
                    }
                }
                catch (Exception ex)
                {
                    Common.Logger.LogWarning(ex);
                }
            }

            // Last resort: extract the page bytes ourselves.
            if (img == null)
            {
                // Last resort: Extensions.GetTiffPage extracts the 1-based page from the source,
                // and iText decodes the bytes by their own format.
                Stream s = null;
                try
                {
                    s = new BufferedStream(source.OpenStream(docEntry.NaturalFileName));
                    byte[] b = Extensions.GetTiffPage(s, imgIdx + 1);
                    if (b != null)
                    {
                        img = iTextSharp.text.Image.GetInstance(b);
                    }
                }
                catch (Exception ex)
                {
                    Common.Logger.LogWarning(ex);
                }
                finally
                {
                    s?.Dispose();
                }
            }

            // Counted whether or not an image was found, so the demo pattern follows the page
            // sequence.
            imgCount = imgCount + 1;
            try
            {
                if (img != null)
                {
                    if (draw)
                    {
                        // Labels are drawn first because their bottom edge fixes how far down the
                        // image starts.
                        float labelBottom = DrawLabels(pdf, pageLabel, details);
                        float top = (IntConstants.GetFloat(3732) - (IntConstants.GetFloat(3736) - labelBottom)
                            - IntConstants.GetFloat(3740)) / IntConstants.GetFloat(3744);
                        img.ScaleToFit(IntConstants.GetFloat(3748), IntConstants.GetFloat(3752));
                        img.SetAbsolutePosition(IntConstants.GetFloat(3756), top);
                        // The image goes into its own layer; EndLayer runs in the finally even
                        // though the return comes first.
                        pdf.directContent.BeginLayer(pdf.imageLayer);
                        try
                        {
                            pdf.directContent.AddImage(img);
                            return;
                        }
                        finally
                        {
                            pdf.directContent.EndLayer();
                        }
                    }

                    // Demo mode: a message stands in for the image, and the page gets no error.
                    DrawMessage(pdf, PropertyNameTable.GetString(17237), IntConstants.GetFloat(3760));
                    return;
                }

                // No decoder gave an image: the failure is logged and raised as a
                // PdfWriteException, which the caller turns into an error page.
                Common.Logger.Log(PropertyNameTable.GetString(17304), docEntry.FileName, imgIdx + 1);
                throw new PdfWriteException(PropertyNameTable.GetString(17411));
            }
            finally
            {
                // The temporary files are removed on every path, including after a successful
                // return from the drawing branch.
                if (tif1 != null)
                {
                    System.IO.File.Delete(tif1);
                }
                if (tif2 != null)
                {
                    System.IO.File.Delete(tif2);
                }
            }
        }


        /// <summary>
        /// The WPF step of DrawImage: decodes the page with WPF and re-encodes it as an
        /// uncompressed TIFF into tif1.
        /// </summary>
        private iTextSharp.text.Image DrawImageWpf(EdibSource source, SSDocumentEntry docEntry, int imgIdx, ref string tif1)
        {
            iTextSharp.text.Image img = null;
            Stream input = null;
            Stream output = null;
            try
            {
                // OnLoad caches the decoded pixels so the input can be disposed later, and
                // PreservePixelFormat keeps the source format. Frames counts from zero, and a page
                // index past the end throws into the catch below, leaving null.
                input = source.OpenStream(docEntry.NaturalFileName);
                System.Windows.Media.Imaging.BitmapFrame frame =
                    System.Windows.Media.Imaging.BitmapDecoder.Create(input,
                        System.Windows.Media.Imaging.BitmapCreateOptions.PreservePixelFormat,
                        System.Windows.Media.Imaging.BitmapCacheOption.OnLoad).Frames[imgIdx];
                System.Windows.Media.Imaging.TiffBitmapEncoder encoder =
                    new System.Windows.Media.Imaging.TiffBitmapEncoder();
                encoder.Compression = System.Windows.Media.Imaging.TiffCompressOption.None;
                encoder.Frames.Add(frame);

                RandomAccessFileOrArray raf2 = null;
                try
                {
                    try
                    {
                        // The raw copy is deleted first and a new temporary path goes back to the
                        // caller through tif1, so only one file needs cleaning.
                        if (tif1 != null)
                        {
                            System.IO.File.Delete(tif1);
                        }
                        tif1 = System.IO.Path.GetTempFileName();
                        output = new FileStream(tif1, FileMode.Create, FileAccess.Write);
                        encoder.Save(output);
                        // The file is closed before iText opens it, and output is set to null so
                        // the finally does not dispose it a second time.
                        output.Close();
                        output = null;
                        raf2 = new RandomAccessFileOrArray(tif1);
                        img = TiffImage.GetTiffImage(raf2, 1);
                    }
                    catch (Exception ex)
                    {
                        Common.Logger.LogWarning(ex);
                    }
                }
                finally
                {
                    // A failure to close raf2 is ignored so it cannot hide the image already
                    // decoded.
                    try
                    {
                        if (raf2 != null)
                        {
                            raf2.Close();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Logger.LogWarning(ex);
            }
            finally
            {
                input?.Dispose();
                output?.Dispose();
            }
            return img;
        }


        /// <summary>
        /// Draws the page label in red at the top left and the details in blue after it, wrapping
        /// the details at most once, and returns the y just below the text, which DrawImage uses to
        /// place the image.
        /// </summary>
        private float DrawLabels(FenrorixPdfDocument pdf, string pageLabel, string details)
        {
            float x = IntConstants.GetFloat(3780);
            float y = IntConstants.GetFloat(3784);
            pdf.directContent.BeginLayer(pdf.textLayer);
            pdf.directContent.BeginText();
            try
            {
                // The label width is measured with the same font and size it is drawn with, so the
                // details start exactly after it.
                float labelWidth = this.titleFont.GetWidthPoint(pageLabel, IntConstants.GetFloat(3788));
                float maxWidth = IntConstants.GetFloat(3792) - labelWidth;
                // The start point is the top of the text area, so moving down by the ascent puts
                // the first baseline just inside it.
                y -= this.titleFont.GetAscentPoint(PropertyNameTable.GetString(14630), IntConstants.GetFloat(3796));
                LineBreakIterator breaks = new LineBreakIterator(details,
                    IntConstants.GetInt(3800) != 0, IntConstants.GetInt(3804) != 0, IntConstants.GetInt(3808) != 0);

                // The page label.
                pdf.directContent.SetFontAndSize(this.titleFont, IntConstants.GetFloat(3812));
                pdf.directContent.SetTextMatrix(x, y);
                pdf.directContent.SetColorFill(iTextSharp.text.BaseColor.RED);
                pdf.directContent.ShowText(pageLabel);
                x += labelWidth;

                // The details, wrapped once if too wide.
                pdf.directContent.SetColorFill(iTextSharp.text.BaseColor.BLUE);
                pdf.directContent.SetFontAndSize(this.titleFont, IntConstants.GetFloat(3816));
                // Per-character widths are measured once so each candidate break needs only a sum
                // over the new characters.
                char[] chars = details.ToCharArray();
                float[] widths = new float[chars.Length];
                for (int i = 0; i < chars.Length; i++)
                {
                    widths[i] = this.labelFont.GetWidthPoint(chars[i], IntConstants.GetFloat(3824));
                }

                int lineStart = 0;
                int lineEnd = 0;
                int nextStart = 0;
                int pos = 0;
                float lineWidth = labelWidth;
                bool done = false;
                while (!done && lineStart < details.Length)
                {
                    // A break that follows a letter or digit is skipped, so words stay together.
                    // Trailing whitespace before a break is dropped from the measured width, and
                    // the line resumes after it.
                    pos = breaks.Next();
                    if (pos >= details.Length)
                    {
                        done = true;
                    }
                    else if (char.IsLetterOrDigit(chars[pos - 1]))
                    {
                        continue;
                    }

                    int breakPos = pos;
                    for (; pos > 0 && char.IsWhiteSpace(chars[pos - 1]); pos--)
                    {
                    }

                    float width = lineWidth;
                    for (int i = lineEnd; i < pos; i++)
                    {
                        width += widths[i];
                    }

                    // When the line would pass maxWidth and it already holds text, that text is
                    // drawn and the loop stops, so everything after goes on the next line
                    // unwrapped. A first word too wide is not wrapped at all.
                    if (width > maxWidth && lineEnd != lineStart)
                    {
                        string line = details.Substring(lineStart, lineEnd - lineStart);
                        lineEnd = lineStart = nextStart;
                        lineWidth = IntConstants.GetFloat(3876);
                        pdf.directContent.SetTextMatrix(x, y);
                        pdf.directContent.ShowText(line);
                        // The second line starts at the margin instead of after the label, one
                        // line height lower.
                        x = IntConstants.GetFloat(3880);
                        y -= IntConstants.GetFloat(3884);
                        break;
                    }

                    lineEnd = pos;
                    lineWidth = width;
                    nextStart = breakPos;
                }

                // Draws whatever the loop did not draw: all of the details when they fit, or the
                // part after the one wrap.
                if (lineStart < details.Length)
                {
                    string rest = details.Substring(lineStart);
                    pdf.directContent.SetTextMatrix(x, y);
                    pdf.directContent.ShowText(rest);
                    y -= IntConstants.GetFloat(3888);
                }
            }
            finally
            {
                pdf.directContent.EndText();
                pdf.directContent.EndLayer();
            }

            // iText reports descent as a negative number, so adding it moves y below the lowest
            // glyph.
            y += this.titleFont.GetDescentPoint(PropertyNameTable.GetString(17464), IntConstants.GetFloat(3892));
            return y + IntConstants.GetFloat(3896);
        }


        /// <summary>
        /// Draws a message in black starting at top, wrapping it onto as many lines as needed;
        /// unlike DrawLabels, the loop keeps going after each wrap.
        /// </summary>
        private void DrawMessage(FenrorixPdfDocument pdf, string message, float top)
        {
            float x = IntConstants.GetFloat(3900);
            float y = top;
            pdf.directContent.BeginLayer(pdf.textLayer);
            pdf.directContent.BeginText();
            try
            {
                LineBreakIterator breaks = new LineBreakIterator(message,
                    IntConstants.GetInt(3904) != 0, IntConstants.GetInt(3908) != 0, IntConstants.GetInt(3912) != 0);
                pdf.directContent.SetFontAndSize(this.labelFont, IntConstants.GetFloat(3916));
                pdf.directContent.SetColorFill(iTextSharp.text.BaseColor.BLACK);

                char[] chars = message.ToCharArray();
                float[] widths = new float[chars.Length];
                for (int i = 0; i < chars.Length; i++)
                {
                    widths[i] = this.labelFont.GetWidthPoint(chars[i], IntConstants.GetFloat(3924));
                }

                int lineStart = 0;
                int lineEnd = 0;
                int nextStart = 0;
                int pos = 0;
                float lineWidth = IntConstants.GetFloat(3948);
                bool done = false;
                while (!done && lineStart < message.Length)
                {
                    pos = breaks.Next();
                    // A negative position or one at the end means no more breaks, so the last pass
                    // measures up to the end.
                    if (pos < 0 || pos >= message.Length)
                    {
                        done = true;
                    }
                    else if (!char.IsLetterOrDigit(chars[pos]))
                    {
                        continue;
                    }

                    int breakPos = pos;
                    while (pos > 0 && char.IsWhiteSpace(chars[pos - 1]))
                    {
                        pos -= 1;
                    }

                    float width = lineWidth;
                    for (int i = lineEnd; i < pos; i++)
                    {
                        width += widths[i];
                    }

                    // An overlong line is emitted and measuring starts again from the saved break;
                    // otherwise the candidate line grows to this break.
                    if (width > IntConstants.GetFloat(3980) && lineEnd != lineStart)
                    {
                        string line = message.Substring(lineStart, lineEnd - lineStart);
                        lineEnd = lineStart = nextStart;
                        lineWidth = IntConstants.GetFloat(3984);
                        pdf.directContent.SetTextMatrix(x, y);
                        pdf.directContent.ShowText(line);
                        x = IntConstants.GetFloat(3988);
                        y -= IntConstants.GetFloat(3992);
                    }
                    else
                    {
                        lineEnd = pos;
                        lineWidth = width;
                        nextStart = breakPos;
                    }
                }

                // The final line takes the rest of the message, however long.
                if (lineStart < message.Length)
                {
                    string rest = message.Substring(lineStart);
                    pdf.directContent.SetTextMatrix(x, y);
                    pdf.directContent.ShowText(rest);
                    y -= IntConstants.GetFloat(3996);
                }
            }
            finally
            {
                pdf.directContent.EndText();
                pdf.directContent.EndLayer();
            }
        }


        /// <summary>
        /// Writes the exhibit index and list pages when either setting is on. The page count is
        /// computed first and handed to Write, so index entries can refer to pages that come after
        /// the index itself.
        /// </summary>
        private void ProcessExhibit(FenrorixPdfDocument pdf, SSDocumentIndex docIdx, bool compressed)
        {
            bool writeIndex = Common.WriteExhibitIndex;
            bool writeList = Common.WriteExhibitList;
            if (!writeIndex && !writeList)
            {
                return;
            }

            SSPdfIndexWriter indexWriter = new SSPdfIndexWriter(pdf, docIdx);
            int pages = indexWriter.GetPageCount(writeIndex, writeList, FenrorixSettings.UseLandscapeForToc,
                FenrorixSettings.ShowSourceAndDatesInToc, FenrorixSettings.GloballyAlignToc);
            indexWriter.Write(pages, writeIndex, writeList, FenrorixSettings.UseLandscapeForToc,
                FenrorixSettings.ShowSourceAndDatesInToc, FenrorixSettings.GloballyAlignToc);
        }

        #endregion

        #region Import processing

        private void InitImportHash()
        {
            // Both catalog lookups need their entries present; the second result is not kept, but
            // a missing entry still throws and aborts WritePdf.
            PdfDictionary root = (PdfDictionary)this.importReader.GetPdfObject(
                this.importReader.Catalog.GetAsIndirectObject(new PdfName(PropertyNameTable.GetString(17469))).Number);
            _ = (PdfDictionary)this.importReader.GetPdfObject(
                root.GetAsIndirectObject(new PdfName(PropertyNameTable.GetString(17486))).Number);

            HashSet<string> seen = new HashSet<string>();
            Dictionary<string, List<string>> pagesByExhibit = new Dictionary<string, List<string>>();

            for (int page = 0; page < this.importReader.NumberOfPages; page++)
            {
                // Each page's own XMP metadata stream is parsed to read its type, exhibit, page id
                // and marker property.
                PdfIndirectReference metaRef = this.importReader.GetPageN(page + 1)
                    .GetAsIndirectObject(new PdfName(PropertyNameTable.GetString(17497)));
                iTextSharp.xmp.IXmpMeta meta = iTextSharp.xmp.XmpMetaFactory.ParseFromBuffer(
                    PdfReader.GetStreamBytes((PRStream)this.importReader.GetPdfObject(metaRef.Number)));

                string ns = PropertyNameTable.GetString(17514);
                // Only pages of the same type as NewPage writes for exhibit images count; other
                // pages, such as index pages, are skipped.
                if (meta.GetProperty(ns, PropertyNameTable.GetString(17573)).Value == PropertyNameTable.GetString(15784))
                {
                    string exhibit = meta.GetProperty(ns, PropertyNameTable.GetString(17596)).Value;
                    string pageId = meta.GetProperty(ns, PropertyNameTable.GetString(17617)).Value;

                    // Without the marker an exhibit counts as current and is imported; with it,
                    // only the page id is recorded as processed.
                    if (!meta.DoesPropertyExist(ns, PropertyNameTable.GetString(17636)))
                    {
                        seen.Add(exhibit);
                        if (!this.exhibitNames.Contains(exhibit))
                        {
                            this.exhibitNames.Add(exhibit);
                        }
                    }
                    else
                    {
                        this.processedExhibits.Add(pageId);
                    }

                    if (!pagesByExhibit.ContainsKey(exhibit))
                    {
                        pagesByExhibit.Add(exhibit, new List<string>());
                    }
                    pagesByExhibit[exhibit].Add(pageId);
                    // Records the zero-based position; if a page id occurs twice the later page
                    // wins.
                    this.exhibitPageCount[pageId] = page;
                }
            }

            // Forget the pages of exhibits that are no longer current.
            foreach (string exhibit in pagesByExhibit.Keys)
            {
                if (!seen.Contains(exhibit))
                {
                    foreach (string pageId in pagesByExhibit[exhibit])
                    {
                        this.exhibitPageCount.Remove(pageId);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the annotations of one import page onto the current output page, rebuilding their
        /// objects in the output file and mapping references to the source pages onto the matching
        /// output pages.
        /// </summary>
        private void CopyOutlines(PdfReader toCopy, int page, PdfWriter newWriter)
        {
            newWriter.GetPageReference(1);

            PdfDictionary destPage = toCopy.GetPageN(page);
            PdfArray annots = destPage.GetAsArray(new PdfName(PropertyNameTable.GetString(17662)));
            if (annots == null)
            {
                return;
            }

            PdfIndirectReference pageRef = destPage.IndRef;
            PdfIndirectReference newPageRef = newWriter.GetPageReference(newWriter.CurrentPageNumber);
            IList<PdfObject> annotList = annots.ArrayList;
            List<PdfAnnotation> links = new List<PdfAnnotation>(annotList.Count);
            List<PdfIndirectReference> refs = new List<PdfIndirectReference>(annotList.Count);
            Dictionary<PdfObjectReference, PdfIndirectReference> visited =
                new Dictionary<PdfObjectReference, PdfIndirectReference>();

            // Seeding the map sends links to the import file's first page and to this page onto
            // the output's first and current pages, instead of copying whole page objects.
            if (page != 1)
            {
                visited.Add(new PdfObjectReference(toCopy.GetPageN(1).IndRef), newWriter.GetPageReference(1));
            }
            visited.Add(new PdfObjectReference(pageRef), newPageRef);

            int linkCount = 0;
            PdfName subtypeName = new PdfName(PropertyNameTable.GetString(17675));
            PdfName targetName = new PdfName(PropertyNameTable.GetString(17690));
            HashSet<int> badOutlines = new HashSet<int>();

            // First create the new annotations so references between them can be resolved.
            for (int i = 0; i < annotList.Count; i++)
            {
                PdfIndirectReference annotRef = (PdfIndirectReference)annotList[i];
                int objNumber = annotRef.Number;
                try
                {
                    PdfDictionary link = (PdfDictionary)PdfReader.GetPdfObject(annotRef);
                    if (link.Get(subtypeName).ToString() != PropertyNameTable.GetString(17703))
                    {
                        linkCount += 1;
                    }
                    else
                    {
                        // For annotations of the subtype named by the table, failures are recorded
                        // under the number of the object the target key points to, not the
                        // annotation's own number.
                        PdfIndirectReference target = link.GetAsIndirectObject(targetName);
                        if (target != null)
                        {
                            objNumber = target.Number;
                        }
                    }

                    // The rectangle is read as four numbers; a missing or malformed one throws,
                    // and that annotation is logged and left out.
                    PdfObjectReference key = new PdfObjectReference(annotRef);
                    IList<PdfObject> rect = link.GetAsArray(new PdfName(PropertyNameTable.GetString(17716))).ArrayList;
                    iTextSharp.text.Rectangle area = new iTextSharp.text.Rectangle(
                        ((PdfNumber)rect[0]).FloatValue,
                        ((PdfNumber)rect[1]).FloatValue,
                        ((PdfNumber)rect[2]).FloatValue,
                        ((PdfNumber)rect[3]).FloatValue);
                    PdfAnnotation copy = new PdfAnnotation(newWriter, area);
                    copy.Clear();
                    links.Add(copy);
                    PdfIndirectReference copyRef = copy.IndirectReference;
                    // Later references to the old annotation now resolve to its copy.
                    visited.Add(key, copyRef);
                    refs.Add(copyRef);
                }
                catch (Exception ex)
                {
                    Common.Logger.LogWarning(ex);
                    badOutlines.Add(objNumber);
                }
            }

            // Then copy their contents and add them to the page.
            for (int i = 0; i < annotList.Count; i++)
            {
                PdfIndirectReference annotRef = (PdfIndirectReference)annotList[i];
                int objNumber = annotRef.Number;
                try
                {
                    PdfDictionary link = (PdfDictionary)PdfReader.GetPdfObject(annotRef);
                    if (link.Get(subtypeName).ToString() == PropertyNameTable.GetString(17703))
                    {
                        PdfIndirectReference target = link.GetAsIndirectObject(targetName);
                        if (target != null)
                        {
                            objNumber = target.Number;
                        }
                    }

                    // links[i] lines up with annotList[i] only when no annotation failed in the
                    // first pass; after such a failure the indexes are offset.
                    PdfAnnotation copy = links[i];
                    foreach (PdfName key in link.Keys)
                    {
                        // Every key except Rect and the one named by the table is deep-copied,
                        // with references remapped through the visited map.
                        if (key.ToString() != PropertyNameTable.GetString(17725) && !PdfName.Rect.Equals(key))
                        {
                            AddOutline(newWriter, link, copy, key, visited);
                        }
                    }
                    // The copy is added to the output writer's current page.
                    newWriter.AddAnnotation(copy);
                }
                catch (Exception ex)
                {
                    Common.Logger.LogWarning(ex);
                    badOutlines.Add(objNumber);
                }
            }
        }


        /// <summary>
        /// Copies one key of a dictionary, rewritten for the output file; a value that comes back
        /// null leaves the key out.
        /// </summary>
        private void AddOutline(PdfWriter pdfWriter, PdfDictionary source, PdfDictionary target, PdfName key,
            Dictionary<PdfObjectReference, PdfIndirectReference> visited)
        {
            PdfObject value = source.Get(key);
            value = SetupAddOutline(pdfWriter, value, visited);
            if (value != null)
            {
                target.Put(key, value);
            }
        }


        /// <summary>
        /// Deep-copies an object read from the import file into the output writer. Indirect objects
        /// seen before return their new reference; others get a new number reserved before
        /// recursion, so cycles such as parent and child end at that number.
        /// </summary>
        private PdfObject SetupAddOutline(PdfWriter pdfWriter,
            PdfObject baseObj, Dictionary<PdfObjectReference, PdfIndirectReference> visited)
        {

            if (baseObj == null)
                return null;

            PdfObjectReference objRef = null;

            // Was it already processed?
            if (baseObj.IsIndirect())
            {
                PdfIndirectReference indirectObj = (PdfIndirectReference)baseObj;
                objRef = new PdfObjectReference(indirectObj);

                if (visited.ContainsKey(objRef))
                {
                    return visited[objRef];
                }

                baseObj = PdfReader.GetPdfObject(indirectObj);
                // The number is reserved before the contents are copied, which is what stops
                // endless recursion on reference cycles.
                visited.Add(objRef, pdfWriter.PdfIndirectReference);
            }

            // Recurse objects
            if (baseObj.IsStream())
            {
                PRStream t = (PRStream)baseObj;
                // Stream bytes are copied raw, still encoded; the filter keys are copied along
                // with the other keys, so the stream decodes the same way in the output.
                PdfStream s = new PdfStream(PdfReader.GetStreamBytesRaw(t));
                foreach (PdfName key in t.Keys)
                {
                    AddOutline(pdfWriter, t, s, key, visited);
                }
                baseObj = s;
            }
            else if (baseObj.IsDictionary())
            {
                PdfDictionary t1 = (PdfDictionary)baseObj;
                PdfDictionary t2 = new PdfDictionary();
                foreach (PdfName key in t1.Keys)
                {
                    AddOutline(pdfWriter, t1, t2, key, visited);
                }
                baseObj = t2;
            }
            else if (baseObj.IsArray())
            {
                PdfArray t = (PdfArray)baseObj;
                PdfArray s = new PdfArray();
                IList<PdfObject> v = t.ArrayList;
                for (int tidx = 0; tidx < v.Count; tidx++)
                {
                    // Array elements are copied in order; elements that copy to null are dropped,
                    // which shortens the array.
                    PdfObject objectTemp = SetupAddOutline(pdfWriter, v[tidx], visited);
                    if (objectTemp != null)
                    {
                        s.Add(objectTemp);
                    }
                }
                baseObj = s;
            }

            // Reference it into this pdf file.
            if (objRef != null)
            {
                PdfIndirectReference ir = pdfWriter.AddToBody(baseObj, visited[objRef]).IndirectReference;
                baseObj = ir;
            }

            return baseObj;
        }



        #endregion

        #region abbreviations

        /// <summary>
        /// Replaces the words of a text that have a known abbreviation.
        /// </summary>
        /// <param name="value">The text.</param>
        /// <returns>The abbreviated text.</returns>
        public static string ApplyAbbreviations(string value)
        {
            // Splits at spaces and looks up each whole word, case-sensitively. Were "Records"
            // mapped to "Recs", "Office Records Copy" would become "Office Recs Copy". When
            // nothing matches, the same string instance is returned without copying.
            if (value == null)
            {
                return null;
            }

            StringBuilder sb = null;
            int pos = 0;
            int copied = 0;
            while (pos < value.Length)
            {
                int end = value.IndexOf(' ', pos);
                string word;
                if (end >= 0)
                {
                    word = value.Substring(pos, end - pos);
                }
                else
                {
                    word = value.Substring(pos);
                    end = value.Length;
                }

                // A word found in the map causes the unchanged text since the last replacement,
                // then the abbreviation, to be appended.
                string abbr = abbrs.ContainsKey(word) ? abbrs[word] : null;
                if (abbr != null)
                {
                    if (sb == null)
                    {
                        sb = new StringBuilder();
                    }
                    sb.Append(value.Substring(copied, pos - copied));
                    sb.Append(abbr);
                    copied = end;
                }

                pos = end;
                // Runs of whitespace are skipped so that a double space gives no empty word; the
                // skipped characters are copied later with the unchanged text.
                while (pos < value.Length && char.IsWhiteSpace(value[pos]))
                {
                    pos += 1;
                }
            }

            if (sb != null)
            {
                sb.Append(value.Substring(copied));
                return sb.ToString();
            }
            return value;
        }

        private static void InitAbbreviations()
        {
            // Dictionary.Add throws on a duplicate key, which would make the type initializer
            // fail.
            abbrs = new Dictionary<string, string>();
            abbrs.Add(PropertyNameTable.GetString(17736), PropertyNameTable.GetString(17753));
            abbrs.Add(PropertyNameTable.GetString(17760), PropertyNameTable.GetString(17777));
            abbrs.Add(PropertyNameTable.GetString(17784), PropertyNameTable.GetString(17799));
            abbrs.Add(PropertyNameTable.GetString(17808), PropertyNameTable.GetString(17823));
            abbrs.Add(PropertyNameTable.GetString(75), PropertyNameTable.GetString(17832));
            abbrs.Add(PropertyNameTable.GetString(5710), PropertyNameTable.GetString(17841));
            abbrs.Add(PropertyNameTable.GetString(17850), PropertyNameTable.GetString(17875));
            abbrs.Add(PropertyNameTable.GetString(17886), PropertyNameTable.GetString(17911));
        }

        #endregion

        #region event raising

        /// <summary>
        /// Handlers run synchronously on the thread calling WritePdf, so slow handlers slow down
        /// the build.
        /// </summary>
        private void OnStarted(EventArgs e)
        {
            if (this.Started != null)
            {
                this.Started(this, e);
            }
        }

        private void OnProgress(EventArgs e)
        {
            if (this.Progress != null)
            {
                this.Progress(this, e);
            }
        }

        private void OnComplete(EventArgs e)
        {
            if (this.Complete != null)
            {
                this.Complete(this, e);
            }
        }

        private void OnStopped(EventArgs e)
        {
            if (this.Stopped != null)
            {
                this.Stopped(this, e);
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Thrown for a missing input file or an image no decoder could read; ProcessExhibitEntry
        /// catches it and uses its message as is, without a prefix.
        /// </summary>
        private class PdfWriteException : Exception
        {
            public PdfWriteException(string message)
                : base(message)
            {
            }

            public PdfWriteException(string message, Exception innerException)
                : base(message, innerException)
            {
            }
        }
    }
}
