namespace App
{
    public partial class MainForm2
    {
        /// <summary>
        /// An item for a PDF file that carries the converter's XMP metadata; none for any other
        /// file.
        /// </summary>
        private FileItem? CreateFileItem(string fileName)
        {
            using (iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(fileName))
            {
                if (GetXmpMetadata(reader) == null)
                    return null;
            }
            return new FileItem { Document = new Fenrorix.IO.File(fileName) };
        }
    }
}
