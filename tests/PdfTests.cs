using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using BitMiracle.LibTiff.Classic;
using Fenrorix;
using Fenrorix.SocialSecurity;
using Fenrorix.Text;
using ICSharpCode.SharpZipLib.Zip;
using iTextSharp.text.pdf;
using Xunit;

public class PdfTests
{
    const string Ns = "http://ns.vendor.example/scanning-xmp/1.0/";

    static PdfTests()
    {
        Common.Logger = new Fenrorix.IO.Logger(new Fenrorix.IO.File(Path.Combine(Path.GetTempPath(), "pdftests.log")));
    }

    static string TempPath(string name)
    {
        string dir = Path.Combine(Path.GetTempPath(), "pdftests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return Path.Combine(dir, name);
    }

    /// <summary>Index page, two exhibit pages (the second landscape), each with the link to the index, and an outline.</summary>
    static string WriteSamplePdf()
    {
        string path = TempPath("exhibits.pdf");
        FenrorixPdfInfo info = new FenrorixPdfInfo { Version = "2.0.0.0", Exhibited = true, Ssn = new Ssn("123-45-6789"), ClaimantName = "Jane Roe", ClaimType = "T2" };
        using (FenrorixPdfDocument doc = new FenrorixPdfDocument(path, false, info))
        {
            doc.NewPage(8.5f, 11f, "Index", "index-1", null);
            doc.AddLinkToIndex();
            doc.NewPage("Exhibit", "1A@0", "1A");
            doc.AddLinkToIndex();
            new PdfOutline(doc.outlineRoot, new PdfDestination(PdfDestination.XYZ, 0, 792, 0), "1A: Report");
            doc.AddPageMetadata("Error", "true");
            doc.NewPage(11f, 8.5f, "Exhibit", "1A@1", "1A");
            doc.AddLinkToIndex();
        }
        return path;
    }

    static XmpCore.IXmpMeta PageXmp(PdfReader reader, int page)
    {
        PrStream stream = (PrStream)PdfUtil.Get(reader.GetPageN(page), "Metadata", reader);
        return XmpCore.XmpMetaFactory.ParseFromBuffer(PdfReader.GetStreamBytes(stream));
    }

    [Fact]
    public void DocumentWritesSizedPagesXmpAndIndexLinks()
    {
        string path = WriteSamplePdf();
        PdfReader reader = new PdfReader(path);
        Assert.Equal(3, reader.NumberOfPages);
        Assert.Equal(792, reader.GetPageSize(1).Height);
        Assert.Equal(612, reader.GetPageSize(3).Height);

        XmpCore.IXmpMeta page2 = PageXmp(reader, 2);
        Assert.Equal("Exhibit", page2.GetPropertyString(Ns, "Page-Type"));
        Assert.Equal("1A@0", page2.GetPropertyString(Ns, "Page-PageID"));
        Assert.Equal("1A", page2.GetPropertyString(Ns, "Page-Exhibit"));
        Assert.Equal("true", page2.GetPropertyString(Ns, "Page-Error"));
        Assert.False(PageXmp(reader, 3).DoesPropertyExist(Ns, "Page-Error"));

        XmpCore.IXmpMeta document = XmpCore.XmpMetaFactory.ParseFromBuffer(reader.Metadata);
        Assert.Equal("Jane Roe", document.GetPropertyString(Ns, "ClaimantName"));
        Assert.Equal("123-45-6789", document.GetPropertyString(Ns, "Ssn"));
        // XmpDictionary_ reads key/value bags (rdf:li > rdf:Bag > rdf:li), which this packet has none of.
        Assert.Equal(0, new XmpDictionary_(reader.Metadata).Count);

        // The "Index" link of page 2 goes to page 1.
        PdfDictionary link = (PdfDictionary)PdfReader.GetPdfObject(PdfUtil.GetArray(reader, reader.GetPageN(2), "Annots")[0]);
        PdfDictionary action = (PdfDictionary)PdfUtil.Get(link, "A", reader);
        PdfArray dest = (PdfArray)PdfUtil.Get(action, "D", reader);
        Assert.Equal(reader.GetPageOrigRef(1).Number, ((PdfIndirectReference)dest[0]).Number);
        Assert.Equal(36f, ((PdfNumber)dest[2]).FloatValue);

        // A document disposed before its first page writes no file.
        string none = TempPath("none.pdf");
        new FenrorixPdfDocument(none, false, new FenrorixPdfInfo()).Dispose();
        Assert.False(File.Exists(none));

        Process pdfinfo = Process.Start(new ProcessStartInfo("pdfinfo", path) { RedirectStandardOutput = true, UseShellExecute = false });
        string output = pdfinfo.StandardOutput.ReadToEnd();
        pdfinfo.WaitForExit();
        Assert.Matches(@"Pages:\s+3\s", output);
        Assert.Matches(@"PDF version:\s+1\.7\s", output);
    }

    [Fact]
    public void PdfUtilReadsCatalogOutlinesAndLayers()
    {
        PdfReader reader = new PdfReader(WriteSamplePdf());
        PdfDictionary outlines = PdfUtil.GetDictionary(reader, reader.Catalog, "Outlines");
        Assert.Equal(1, PdfUtil.GetInt(outlines, "Count"));
        Assert.Equal(1.0, PdfUtil.GetDouble(outlines, "Count"));
        Assert.NotEqual(0, PdfUtil.GetReferenceNumber(outlines, "First"));
        PdfDictionary first = PdfUtil.GetDictionary(reader, outlines, "First");
        Assert.Equal("1A: Report", PdfUtil.GetText(first, "Title"));
        Assert.Null(PdfUtil.GetDictionary(reader, first, "Next"));
        Assert.Null(PdfUtil.GetInt(first, "Count"));

        PdfDictionary layers = (PdfDictionary)PdfUtil.Get(reader.Catalog, "OCProperties", reader);
        Assert.Equal(2, PdfUtil.GetArray(reader, layers, "OCGs").Size);
        Assert.True(PdfUtil.Contains(reader.Catalog, "Metadata"));
        Assert.Throws<Exception>(() => PdfUtil.GetArray(reader, reader.Catalog, "Outlines"));
    }

    /// <summary>A TIFF of 8-bit grey pages with a dark band, as LibTiff writes it.</summary>
    static byte[] MakeTiff(int pages)
    {
        MemoryStream data = new MemoryStream();
        using (Tiff tiff = Tiff.ClientOpen("page.tif", "w", data, new TiffStream()))
        {
            for (int p = 0; p < pages; p++)
            {
                tiff.SetField(TiffTag.IMAGEWIDTH, 170);
                tiff.SetField(TiffTag.IMAGELENGTH, 220);
                tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
                tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
                tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                tiff.SetField(TiffTag.COMPRESSION, Compression.LZW);
                byte[] line = new byte[170];
                for (int y = 0; y < 220; y++)
                {
                    for (int x = 0; x < 170; x++)
                        line[x] = (byte)(y > 40 + 20 * p && y < 60 + 20 * p ? 0 : 255);
                    tiff.WriteScanline(line, y);
                }
                tiff.WriteDirectory();
            }
        }
        return data.ToArray();
    }

    const string IndexXml =
        "<index type='context' id='C-1' ssn='123-45-6789' name='Jane Roe' submissiondate='2026-01-02' oid='O1' disbursementdate='2026-01-03'>" +
        "<doc name='A. Payment Documents'><pages><page>Exhibit</page><page>EXHIBIT-NAME</page><page>Date</page><page>DOC-DATE</page></pages>" +
        "<entries><entry name='Disability Report' displayname='docs/1A.tif'><items><item>1A</item><item>01/02/2026</item></items></entry>" +
        "<entry name='Earnings Record' displayname='docs/2A.tif'><items><item>2A</item><item>01/03/2026</item></items></entry></entries></doc></index>";

    static string MakePackage()
    {
        string zip = TempPath("case.zip");
        using (ZipOutputStream output = new ZipOutputStream(System.IO.File.Create(zip)))
        {
            foreach (var file in new[] { Tuple.Create("index.html", Encoding.UTF8.GetBytes(IndexXml)), Tuple.Create("docs/1A.tif", MakeTiff(2)), Tuple.Create("docs/2A.tif", MakeTiff(1)) })
            {
                output.PutNextEntry(new ZipEntry(file.Item1));
                output.Write(file.Item2, 0, file.Item2.Length);
            }
        }
        return zip;
    }

    [Fact]
    public void WritePdfStopsAtTheHiddenAbbreviationTable()
    {
        using (EdibSource source = new ZipEdibSource(MakePackage()))
        {
            XmlDocument xml = new XmlDocument();
            using (Stream s = source.OpenStream("index.html"))
                xml.Load(s);
            SSDocumentIndex index = FenrorixUtil.ConstructIndex(xml, source, true);
            SSDocumentEntry first = index.Sections[0].Entries[0];
            Assert.Equal(2, index.Count);
            Assert.Equal("1A", first.Fields["EXHIBIT-NAME"]);
            Assert.Equal(2, first.NaturalImageCount);
            Assert.Equal(1, index.Sections[0].Entries[1].NaturalImageCount);

            // WritePdf is never reached: the writer's static constructor fills its abbreviation
            // table from PropertyNameTable, whose stand-in throws.
            TypeInitializationException x = Assert.Throws<TypeInitializationException>(() => new SSPdfWriter().WritePdf(index, TempPath("out.pdf"), null, source, false));
            Assert.Contains("PropertyNameTable is not available: index 17736", x.InnerException.Message);

            // The index pages, next in line, stop at the hidden font name.
            using (FenrorixPdfDocument pdf = new FenrorixPdfDocument(TempPath("index.pdf"), false, new FenrorixPdfInfo()))
            {
                pdf.NewPage("Index", "index-1", null);
                NotSupportedException y = Assert.Throws<NotSupportedException>(() => new SSPdfIndexWriter(pdf, index).GetPageCount(true, true, false, false, false));
                Assert.Contains("index 14534", y.Message);
            }
        }
    }

    [Fact]
    public void GetTiffPage_DecodesOnePageAndIsNullPastTheEnd()
    {
        byte[] page = Extensions.GetTiffPage(new MemoryStream(MakeTiff(2)), 2);
        iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(page);
        Assert.Equal(170, image.Width);
        Assert.Null(Extensions.GetTiffPage(new MemoryStream(MakeTiff(2)), 3));
    }

    [Fact]
    public void LineBreakIterator_BreaksBeforeWordsAndAfterHyphensThenEnds()
    {
        LineBreakIterator breaks = new LineBreakIterator("one  well-known x", false, false, false);
        Assert.Equal(new[] { 5, 10, 16, 17, -1 }, new[] { breaks.Next(), breaks.Next(), breaks.Next(), breaks.Next(), breaks.Next() });
        Assert.Equal(-1, new LineBreakIterator("", false, false, false).Next());
    }

    [Fact]
    public void XmpDictionary_ReadsKeyValueBags()
    {
        string packet = "<x:xmpmeta xmlns:x='adobe:ns:meta/' xmlns:rdf='http://www.w3.org/1999/02/22-rdf-syntax-ns#' xmlns:mit='k' xmlns:miu='v'>" +
            "<rdf:RDF><rdf:Description><rdf:li><rdf:Bag><rdf:li><mit:key rdf:nodeID='Exhibit'/><miu:value rdf:nodeID='1A'/></rdf:li></rdf:Bag></rdf:li></rdf:Description></rdf:RDF></x:xmpmeta>";
        XmpDictionary_ xmp = new XmpDictionary_(Encoding.UTF8.GetBytes(packet));
        Assert.Equal("1A", xmp["Exhibit"]);
        Assert.Null(xmp["Missing"]);
    }
}
