using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Fenrorix
{
    /// <summary>
    /// PDFHelper's drawing helper: thin calls on a PdfContentByte and a BaseFont. PageSize is
    /// in inches (US Letter); callers multiply by 72 to get points.
    /// </summary>
    public static class PDFel
    {
        public static readonly Rectangle PageSize = new Rectangle(8.5f, 11f);

        public static void SetLayer(PdfContentByte cb, PdfLayer layer) { cb.BeginLayer(layer); }

        public static void SaveState(PdfContentByte cb) { cb.SaveState(); }

        public static void RestoreState(PdfContentByte cb) { cb.RestoreState(); }

        public static void SetFontSize(PdfContentByte cb, BaseFont font, float size) { cb.SetFontAndSize(font, size); }

        public static void SetFill(PdfContentByte cb, BaseColor color) { cb.SetColorFill(color); }

        /// <summary>Starts a text object with its origin at (x, y).</summary>
        public static void MoveTo(PdfContentByte cb, float x, float y)
        {
            cb.BeginText();
            cb.SetTextMatrix(x, y);
        }

        public static void Write(PdfContentByte cb, string text) { cb.ShowText(text); }

        public static void EndText(PdfContentByte cb) { cb.EndText(); }

        public static float GetTextSize(BaseFont font, string text, float size) { return font.GetWidthPoint(text, size); }

        public static float GetAtlasAscent(BaseFont font, float size) { return font.GetFontDescriptor(BaseFont.ASCENT, size); }

        public static PdfDestination Dest(float x, float y) { return new PdfDestination(PdfDestination.XYZ, x, y, 0); }

        public static void AddAnnotation(PdfContentByte cb, PdfAction action, float llx, float lly, float urx, float ury)
        {
            cb.SetAction(action, llx, lly, urx, ury);
        }
    }
}
