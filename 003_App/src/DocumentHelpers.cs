/*
 * Small static helpers for document handling: shortening long names around a marker, copying one
 * form's position and size onto another, and closing PDF readers or writers.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace App
{
    static class DocumentHelpers
    {
        /// <summary>
        /// A name longer than maxSize keeps its first startsTruncateAt characters and its last
        /// maxSize - startsTruncateAt characters, with a resource marker between them. For example,
        /// length 20, start 5 and max 12 give 5 characters, the marker, then the last 7.
        /// startsTruncateAt must not exceed maxSize.
        /// </summary>
        public static string TruncateText(string longName, int startsTruncateAt, int maxSize)
        {
            if (longName.Length > maxSize)
            {
                return string.Concat(longName.Substring(0, startsTruncateAt), ResourceStrings.GetString(29260), longName.Substring(longName.Length - (maxSize - startsTruncateAt)));
            }
            return longName;
        }

        public static void ShowOwnedForm(Form form, Form owner)
        {
            form.Location = owner.Location;
            form.Size = owner.Size;
        }

        /// <summary>
        /// Accepts null, and any exception from Close is logged and swallowed, so it can be used in
        /// cleanup code.
        /// </summary>
        public static void ClosePdf(PdfReader reader)
        {
            try
            {
                if (reader != null) reader.Close();
            }
            catch (Exception ex)
            {
                Fenrorix.Common.Logger.LogException(ex, true);
            }
        }
        public static void ClosePdf(PdfWriter writer)
        {
            try
            {
                if (writer != null) writer.Close();
            }
            catch (Exception ex)
            {
                Fenrorix.Common.Logger.LogException(ex, true);
            }
        }
    }
}
