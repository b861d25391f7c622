using System.Xml;
using Fenrorix.Misc.Parsers;

namespace Fenrorix
{
    /// <summary>
    /// Turns the index page's XHTML into the index document (claimant attributes on its root)
    /// through the parsers of SSParser.
    /// </summary>
    public static class XhtmlUtils
    {
        public static XmlDocument PreProcessXhtml(XmlDocument xhtml)
        {
            XmlDocument index = SSParser.Parse(xhtml);
            if (index == null)
                throw new XmlException("No parser accepts the document.");
            return index;
        }
    }
}
