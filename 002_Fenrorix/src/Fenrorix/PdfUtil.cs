/*
 * Static helpers that read typed values from an iTextSharp PdfDictionary by key string. Each
 * helper builds a PdfName from the string and checks whether the key is present. GetDictionary,
 * Get and GetArray follow indirect references through the PdfReader by object number. The value
 * getters return null, or 0 for reference numbers, when the key is missing, and otherwise cast the
 * entry to the expected PDF type.
 */
using System;
using System.Linq;
using iTextSharp.text.pdf;

namespace Fenrorix
{
    public class PdfUtil
    {
        public PdfUtil()
        {
        }

        /// <summary>
        /// Looks the entry up by its object number in the reader, so the entry is expected to be an
        /// indirect reference, not a dictionary written inline.
        /// </summary>
        public static PdfDictionary GetDictionary(PdfReader reader, PdfDictionary dict, string name)
        {
            PdfName pdfName = new PdfName(name);
            if (!dict.Contains(pdfName))
            {
                return null;
            }
            return (PdfDictionary)reader.GetPdfObject(dict.GetAsIndirectObject(pdfName).Number);
        }

        public static string GetText(PdfDictionary dict, string name)
        {
            PdfName pdfName = new PdfName(name);
            if (!dict.Contains(pdfName))
            {
                return null;
            }
            var val = dict.Get(pdfName);
            // PDF text strings go through ToUnicodeString, which decodes PDFDocEncoding or UTF-16
            // with a byte order mark.
            if (val.IsString())
            {
                PdfString pdfString = (PdfString)val;
                return pdfString.ToUnicodeString();
            }
            return dict.GetAsString(pdfName).ToString();
        }

        public static int GetReferenceNumber(PdfDictionary dict, string name)
        {
            PdfName pdfName = new PdfName(name);
            if (!dict.Contains(pdfName))
            {
                // Returns 0 for a missing key; in PDF, object 0 is the head of the free list, so
                // no real object has that number.
                return 0;
            }
            PdfIndirectReference pdfIndirectReference = dict.GetAsIndirectObject(pdfName);
            return pdfIndirectReference.Number;
        }

        public static bool? GetBool(PdfDictionary dict, string name)
        {
            PdfName pdfName = new PdfName(name);
            if (!dict.Contains(pdfName))
            {
                return null;
            }
            PdfObject pdfObject = dict.GetAsBoolean(pdfName);
            return ((PdfBoolean)pdfObject).BooleanValue;
        }

        public static int? GetInt(PdfDictionary dict, string name)
        {
            PdfName pdfName = new PdfName(name);
            if (!dict.Contains(pdfName))
            {
                return null;
            }
            PdfObject pdfObject = dict.GetAsNumber(pdfName);
            PdfNumber pdfValue = (PdfNumber)pdfObject;
            // Adds 0.5 and then truncates: 2.6 becomes 3.1 and then 3, and 2.4 becomes 2.9 and
            // then 2. Because truncation moves toward zero, -2.6 becomes -2.1 and then -2, while
            // -2.4 becomes -1.9 and then -1.
            return (int)(pdfValue.DoubleValue + 0.5);
        }

        public static double? GetDouble(PdfDictionary dict, string name)
        {
            PdfName pdfName = new PdfName(name);
            if (!dict.Contains(pdfName))
            {
                return null;
            }
            PdfObject pdfObject = dict.GetAsNumber(pdfName);
            return ((PdfNumber)pdfObject).DoubleValue;
        }

        public static bool Contains(PdfDictionary dict, string name)
        {
            return dict.Contains(new PdfName(name));
        }

        /// <summary>
        /// A missing key shows up here as a null from Get rather than through a Contains check.
        /// References are resolved only when a reader is passed; without one, the reference object
        /// itself comes back.
        /// </summary>
        public static PdfObject Get(PdfDictionary dict, string name, PdfReader reader = null)
        {
            var obj = dict.Get(new PdfName(name));
            if (reader == null || obj == null || !obj.IsIndirect())
            {
                return obj;
            }
            else
            {
                var target = (PdfIndirectReference)obj;
                return reader.GetPdfObject(target.Number);
            }
        }

        public static PdfArray GetArray(PdfReader reader, PdfDictionary dict, string name)
        {
            PdfName pdfName = new PdfName(name);
            if (!dict.Contains(pdfName))
            {
                return null;
            }
            PdfObject pdfObject = dict.Get(pdfName);
            // The array may be stored inline or as a separate object, so an indirect reference is
            // resolved before the type test.
            if (pdfObject.IsIndirect())
            {
                pdfObject = reader.GetPdfObject(((PdfIndirectReference)pdfObject).Number);
            }
            if (pdfObject.IsArray())
            {
                return (PdfArray)pdfObject;
            }
            // Any value that is still not an array after resolution is treated as broken file
            // structure.
            throw new Exception("Wrong structure in PDF file, associated files could not be retrieved");
        }
    }
}
