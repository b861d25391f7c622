using Fenrorix;

namespace App
{
    /// <summary>
    /// The other half of AppController: the names under which the forms read the job.
    /// </summary>
    partial class AppController
    {
        public SSDocumentIndex Index
        {
            get { return DocumentIndex; }
            set { DocumentIndex = value; }
        }

        public string OutputPath
        {
            get { return OutputPdfFile; }
            set { OutputPdfFile = value; }
        }

        public string ExportPath
        {
            get { return OutputPdfFile; }
            set { OutputPdfFile = value; }
        }

        public string FileName
        {
            get { return OutputPdfFile; }
        }

        public string SourcePath
        {
            get { return Source == null ? null : Source.Location; }
        }

        /// <summary>
        /// Where the job's documents are read from.
        /// </summary>
        public string DocumentPath
        {
            get { return SourcePath; }
        }

        /// <summary>
        /// Makes the file the job's output PDF.
        /// </summary>
        public void Open(string file)
        {
            OutputPdfFile = file;
        }

        /// <summary>
        /// The converted document of the job.
        /// </summary>
        public System.Xml.XmlDocument Document
        {
            get { return TransformedXml; }
            set { TransformedXml = value; }
        }

        /// <summary>
        /// The job's settings: its build variables.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> Settings
        {
            get { return BuildVariables; }
        }

        public void Close()
        {
            Dispose();
        }

        public void ClearTransformedXml()
        {
            TransformedXml = null;
        }
    }
}
