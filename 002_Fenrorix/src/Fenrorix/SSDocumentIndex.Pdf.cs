using System.IO;
using BitMiracle.LibTiff.Classic;

namespace Fenrorix
{
    /// <summary>
    /// The claimant header values that SSPdfWriter writes into the PDF. The package index does
    /// not carry them; the caller sets them.
    /// </summary>
    public partial class SSDocumentIndex
    {
        public string ClaimantName { get; set; }
        public string ClaimType { get; set; }
        public string LastChange { get; set; }
        public string LastInsured { get; set; }
        public string AllegedOnset { get; set; }
        public string Application { get; set; }
        public bool Exhibited { get; set; }
    }

    public partial class SSDocumentEntry
    {
        private int naturalImageCount = -1;

        /// <summary>The document's TIFF file inside the source.</summary>
        public string NaturalFileName
        {
            get { return DisplayName; }
        }

        public string FileName
        {
            get { return DisplayName; }
        }

        /// <summary>The document's type, the name the index gives the entry.</summary>
        public string FileType
        {
            get { return Uri; }
        }

        /// <summary>The number of pages (TIFF directories) of the document, read once from the source.</summary>
        public int NaturalImageCount
        {
            get
            {
                if (naturalImageCount < 0)
                {
                    MemoryStream data = new MemoryStream();
                    using (Stream s = Source.OpenStream(NaturalFileName))
                        s.CopyTo(data);
                    data.Position = 0;
                    using (Tiff tiff = Tiff.ClientOpen(NaturalFileName, "r", data, new TiffStream()))
                        naturalImageCount = tiff.NumberOfDirectories();
                }
                return naturalImageCount;
            }
        }
    }
}
