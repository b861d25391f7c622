using System;
using System.Xml;

namespace Fenrorix
{
    public partial class SSDocumentIndex
    {
        /// <summary>
        /// The index FenrorixUtil.ConstructIndex builds from the transformed document; a null
        /// document gives an empty index.
        /// </summary>
        public SSDocumentIndex(XmlDocument xml, EdibSource source, bool loadPageCount, Uri baseUri)
            : this((string)null)
        {
            SSDocumentIndex index = FenrorixUtil.ConstructIndex(xml, source, loadPageCount, baseUri);
            if (index == null)
                return;
            Id = index.Id;
            Ssn = index.Ssn;
            Name = index.Name;
            SubmissionDate = index.SubmissionDate;
            OId = index.OId;
            DisbursementDate = index.DisbursementDate;
            Sections = index.Sections;
        }
    }
}
