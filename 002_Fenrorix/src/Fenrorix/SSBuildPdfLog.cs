using System.Collections.Generic;

namespace Fenrorix
{
    /// <summary>
    /// The log of one SSPdfWriter.WritePdf run: one entry per index entry.
    /// </summary>
    public class SSBuildPdfLog
    {
        public List<SSBuildPdfLogEntry> Entries = new List<SSBuildPdfLogEntry>();
    }

    public class SSBuildPdfLogEntry
    {
        public SSBuildPdfLogEntry(int imageCount)
        {
            Images = new List<SSBuildPdfLogImageEntry>(imageCount);
        }

        public string FileName;
        public string Summary;
        public List<string> Warnings = new List<string>();
        public List<string> Errors = new List<string>();
        public List<SSBuildPdfLogImageEntry> Images;

        public int WarningCount
        {
            get { return Warnings.Count; }
        }

        /// <summary>
        /// Errors of single images, which became error pages without failing the entry.
        /// </summary>
        public int NoticeCount
        {
            get
            {
                int count = 0;
                foreach (SSBuildPdfLogImageEntry image in Images)
                    count += image.Errors.Count;
                return count;
            }
        }
    }

    public class SSBuildPdfLogImageEntry
    {
        public List<string> Errors = new List<string>();
    }
}
