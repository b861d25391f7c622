using System.Collections.Generic;
using System.Xml;

namespace Fenrorix.Xml
{
    public static partial class XmlUtil
    {
        /// <summary>
        /// The child elements of parent with the given local name.
        /// </summary>
        public static XmlElement[] SelectElements(XmlElement parent, string name)
        {
            List<XmlElement> elements = new List<XmlElement>();
            foreach (XmlNode node in parent.ChildNodes)
                if (node is XmlElement && node.LocalName == name)
                    elements.Add((XmlElement)node);
            return elements.ToArray();
        }
    }
}
