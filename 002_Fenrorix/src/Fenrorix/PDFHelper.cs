/*
 * Writes a PDF through iTextSharp, opening the file and document lazily on the first NewPage call.
 * That call also embeds document-level XMP built from FenrorixPdfInfo and creates a text layer and
 * an image layer. Each page gathers key/value metadata in a shared dictionary, which is serialized
 * as page XMP when the next page starts or when Dispose closes the document. NewPage must
 * therefore run before AddPageMetadata or AddLinkToIndex, because writer and directContent stay
 * null until then. PdfObjectReference gives an object number and generation pair value equality,
 * so it can serve as a dictionary or set key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Fenrorix.SocialSecurity;
using iTextSharp.xmp;
using iTextSharp.xmp.options;

#pragma warning disable 1591

// ReSharper disable InconsistentNaming

namespace Fenrorix
{
    public class FenrorixPdfDocument : IDisposable
    {
        /// <summary>
        /// Stays null until the first NewPage; NewPage and Dispose use this null check to tell
        /// whether the file was ever opened.
        /// </summary>
        public Document pdfDoc;
        private FileStream fso;
        public PdfWriter writer;
        private string _filePath;

        public PdfContentByte        directContent;
        public PdfOutline            outlineRoot;
        public FenrorixPdfPageInfo  pageInfo;
        public PdfLayer              textLayer;
        public PdfLayer              imageLayer;

        /// <summary>
        /// Set from indexLandscape; in the shown code it only picks the x offset of the index
        /// link's destination.
        /// </summary>
        private bool _leftToRight;
        private FenrorixPdfInfo _info;
        /// <summary>
        /// Set by Dispose; once true, NewPage throws and further Dispose calls do nothing.
        /// </summary>
        private bool _closed;
        private int _pageNumber;

        /// <summary>
        /// Expressed in inches and multiplied by 72 where used, so text is drawn at 1.1 × 72 = 79.2
        /// points.
        /// </summary>
        private const float _normalTextSize = 1.1f;

        /// <summary>
        /// Holds the current page's metadata. Because it is a Dictionary, adding a key that is
        /// already present throws.
        /// </summary>
        private Dictionary<string,string> _pagemetadata = new Dictionary<string, string>();

        public FenrorixPdfDocument          (string outputFile, bool indexLandscape, FenrorixPdfInfo pdfInfo)
        {
            _filePath = outputFile;

            _leftToRight                       = indexLandscape;
            _info                              = pdfInfo;

            PageNumber                         = 0;
        }

        public int PageNumber
        {
            get { return _pageNumber; }
            private set { _pageNumber = value; }
        }

        public void             NewPage         (string pageType, string pageId, string exhibit)
        {
            NewPage(PDFel.PageSize.Width, PDFel.PageSize.Height, pageType, pageId, exhibit);
        }

        /// <summary>
        /// Width and height are in inches and are converted at 72 points per inch, so 8.5 × 11
        /// becomes a 612 × 792 point page.
        /// </summary>
        public void             NewPage         (float width, float height, string pageType, string pageId, string exhibit)
        {
            if (_closed)
                throw new Exception("Document is closed.");

            if (null == pdfDoc)
            {
                fso                            = new FileStream(_filePath, FileMode.Create, FileAccess.Write);
                // Margins are 36 points (half an inch) on the left, right and top, and 72 points
                // at the bottom.
                pdfDoc                         = new Document(new Rectangle((float)(width * 72.0), (float) (height * 72.0)), 36, 36, 36, 72);
                writer                         = PdfWriter.GetInstance(pdfDoc, fso);
                writer.SetPdfVersion(PdfWriter.VERSION_1_7);

                pageInfo                       = null;

                // XMP Metadata
                XmpMetaFactory.GetSchemaRegistry().RegisterNamespace("http://ns.vendor.example/scanning-xmp/1.0/", "fenrorix");
                IXmpMeta xmpMeta               = XmpMetaFactory.Create();

                xmpMeta.SetProperty("http://ns.vendor.example/scanning-xmp/1.0/", "Version", _info.Version);
                xmpMeta.SetProperty("http://ns.vendor.example/scanning-xmp/1.0/", "Exhibited", _info.Exhibited.ToString());
                xmpMeta.SetProperty("http://ns.vendor.example/scanning-xmp/1.0/", "Complete", _info.Complete.ToString());
                xmpMeta.SetProperty("http://ns.vendor.example/scanning-xmp/1.0/", "Ssn", _info.Ssn.ToString());
                xmpMeta.SetProperty("http://ns.vendor.example/scanning-xmp/1.0/", "ClaimantName", _info.ClaimantName);
                xmpMeta.SetProperty("http://ns.vendor.example/scanning-xmp/1.0/", "ClaimType", _info.ClaimType);
                xmpMeta.SetProperty("http://ns.vendor.example/scanning-xmp/1.0/", "LastChange", _info.LastChange);
                xmpMeta.SetProperty("http://ns.vendor.example/scanning-xmp/1.0/", "LastInsured", _info.LastInsured);
                xmpMeta.SetProperty("http://ns.vendor.example/scanning-xmp/1.0/", "AllegedOnset", _info.AllegedOnset);
                xmpMeta.SetProperty("http://ns.vendor.example/scanning-xmp/1.0/", "Application", _info.Application);
                // The DemoMode property is written only when it is true, so it is absent rather
                // than "False" otherwise.
                if (_info.DemoMode)
                    xmpMeta.SetProperty("http://ns.vendor.example/scanning-xmp/1.0/", "DemoMode", _info.DemoMode.ToString());

                pdfDoc.Open();
                directContent                  = writer.DirectContent;
                writer.XmpMetadata             = Encoding.UTF8.GetBytes(XmpMetaFactory.SerializeToString(xmpMeta, new SerializeOptions(SerializeOptions.SORT)));
                outlineRoot                    = directContent.RootOutline;
                textLayer                      = new PdfLayer("Fenrorix Text", writer);
                imageLayer                     = new PdfLayer("Document Images", writer);
                // Numbering starts at 1 for the first page and goes up by one on each later
                // NewPage.
                PageNumber                     = 1;
            }
            else
            {
                // The finished page's metadata is serialized before NewPage ends that page.
                AddPageMetadata();

                // In iText the new size takes effect on the page that the following NewPage
                // starts, so this call must come first.
                bool isNewSize = pdfDoc.SetPageSize(new Rectangle((float)(width * 72.0), (float)(height * 72.0)));
                bool isNew     = pdfDoc.NewPage();
                // Cleared only after the old page's metadata has been written, so the new page
                // starts empty.
                _pagemetadata.Clear();
                PageNumber     = PageNumber + 1;
            }

            // Type and PageID are recorded for every page, and Exhibit only when it is non-null.
            _pagemetadata.Add("Type", pageType);
            _pagemetadata.Add("PageID", pageId);
            
            if (null != exhibit)
            {
                _pagemetadata.Add("Exhibit", exhibit);
            }
        }


        /// <summary>
        /// Adds to the current page's metadata. Reusing Type, PageID, Exhibit or any key already
        /// added to this page throws.
        /// </summary>
        public void             AddPageMetadata (string key, string value)
        {
            _pagemetadata.Add(key, value);
        }

        /// <summary>
        /// Each entry becomes a property named "Page-" plus its key, so "Type" is stored as
        /// "Page-Type". The output is serialized in sorted order.
        /// </summary>
        private void AddPageMetadata()
        {
            IXmpMeta xmpMeta               = XmpMetaFactory.Create();

            foreach (var key in _pagemetadata.Keys)
            {
                xmpMeta.SetProperty("http://ns.vendor.example/scanning-xmp/1.0/", "Page-" + key, _pagemetadata[key]);
            }
            
            writer.PageXmpMetadata = Encoding.UTF8.GetBytes(XmpMetaFactory.SerializeToString(xmpMeta, new SerializeOptions(SerializeOptions.SORT)));
        }

        /// <summary>
        /// If no page was ever created, this only marks the document closed. Otherwise it writes
        /// the last page's metadata and closes the document. An exception from Close is logged
        /// rather than rethrown, and the file stream is still closed.
        /// </summary>
        public void             Dispose         ()
        {
            if (!_closed && null == pdfDoc)
            {
                _closed = true;
                return;
            }
            if (!_closed)
            {
                AddPageMetadata();
                try
                {
                    pdfDoc.Close();
                }
                catch (Exception e)
                {
                    Common.Logger.LogException(e, false);
                }
                fso.Close();
                _closed = true;
            }
        }

        /// <summary>
        /// Adds a link to the index page on the current page.
        /// </summary>
        public void             AddLinkToIndex  ()
        {
            // Uses the standard Helvetica font with WinAnsi encoding, without embedding it.
            BaseFont bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, BaseFont.NOT_EMBEDDED);

            PDFel.SetLayer(directContent, textLayer);
            PDFel.SaveState(directContent);
            try
            {
                PDFel.SetFontSize(directContent, bf, _normalTextSize*72);

                PDFel.SetFill(directContent, BaseColor.BLUE);

                // Places the text 36 points in from the right edge and down from the top edge of
                // the default page size.
                PDFel.MoveTo(directContent, (float)(PDFel.PageSize.Width*72.0 - 36.0), (float)(PDFel.PageSize.Height*72 - 36));

                PDFel.Write(directContent, "Index");
            }
            finally
            {
                // The finally block ends the text, restores the graphics state and closes the
                // layer even if writing the text throws.
                PDFel.EndText(directContent);
                PDFel.RestoreState(directContent);
                directContent.EndLayer();
            }

            // The text's width and ascent are measured so the clickable area matches the drawn
            // word.
            float txtWidth                     = PDFel.GetTextSize(bf, "Index", _normalTextSize*72);
            float ascent                       = PDFel.GetAtlasAscent(bf, _normalTextSize*72);


            // The destination x is 54 points when _leftToRight is true and 36 otherwise.
            float offset = _leftToRight ? (float)(18 + 36) : (float)(36);

            // The destination is page 1, the index page, at 36 points below its top edge.
            PdfAction                           goToAction                                  = iTextSharp.text.pdf.PdfAction.GotoLocalPage(1, PDFel.Dest(offset, (float)(PDFel.PageSize.Height*72-36)), writer);

            // On a 612 × 792 point page, the rectangle runs from x = 576 to 576 + txtWidth, and
            // from y = 756 + ascent − 79.2 up to y = 756 + ascent.
            PDFel.AddAnnotation(directContent, goToAction, (float)(PDFel.PageSize.Width*72-(36)), (float)(PDFel.PageSize.Height*72-36)+ascent-(float)(_normalTextSize*72), (float)(PDFel.PageSize.Width*72-36)+txtWidth, (float)(PDFel.PageSize.Height*72-36)+ascent);
        }
    }

    /// <summary>
    /// Contains information embedded into a PDF as XMP metadata.
    /// </summary>
    public class FenrorixPdfInfo
    {
        /// <summary>
        /// Each field is written as an XMP property on the first NewPage. Strings are stored as
        /// they are, and the bools and Ssn are stored through ToString.
        /// </summary>
        public string Version;
        public bool Exhibited;
        public bool Complete;
        public Ssn Ssn;
        public string ClaimantName;
        public string ClaimType;
        public string LastChange;
        public string LastInsured;
        public string AllegedOnset;
        public string Application;
        public bool DemoMode;
    }

    public class FenrorixPdfPageInfo
    {
        public string PageType;
        public string PageId;
    }


}

namespace App.Xml
{
    /// <summary>
    /// Pairs a PDF object number with its generation and compares the pair by value.
    /// </summary>
    internal class PdfObjectReference
    {
        private int _generation;
        private int _number;

        public PdfObjectReference(int number, int generation)
        {
            Generation = generation;
            Number = number;
        }

        /// <summary>
        /// Copies the number and generation out of an iText indirect reference.
        /// </summary>
        public PdfObjectReference(PdfIndirectReference @ref)
        {
            Generation = @ref.Generation;
            Number = @ref.Number;
        }

        public int Generation
        {
            get { return _generation; }
            private set { _generation = value; }
        }

        public int Number
        {
            get { return _number; }
            private set { _number = value; }
        }


        public override int GetHashCode()
        {
            int numberHash = Number.GetHashCode();
            int generationHash = Generation.GetHashCode();
            // The XOR means equal references always share a hash, but different pairs can collide;
            // for example (5,0) and (0,5) both hash to 5, and Equals tells them apart.
            return numberHash ^ generationHash;
        }

        public override bool Equals(object obj)
        {
            // The `is` check also accepts subclasses and returns false for null.
            if (!(obj is PdfObjectReference))
                return false;
            PdfObjectReference other = (PdfObjectReference)obj;
            return Number == other.Number && Generation == other.Generation;
        }
    }
}
