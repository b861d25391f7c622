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

        public void ClearTransformedXml()
        {
            TransformedXml = null;
        }
    }
}
