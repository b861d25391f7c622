using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;
using Fenrorix.IO;

namespace Fenrorix
{
    /// <summary>
    /// Extension methods of the web connection and the government-site session.
    /// </summary>
    public static partial class Extensions
    {
        /// <summary>
        /// The descendant elements of node with the given local name, in document order.
        /// </summary>
        public static List<XmlElement> SelectElements(this XmlNode node, string name)
        {
            List<XmlElement> elements = new List<XmlElement>();
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child is XmlElement && child.LocalName == name)
                    elements.Add((XmlElement)child);
                elements.AddRange(child.SelectElements(name));
            }
            return elements;
        }

        /// <summary>
        /// The child elements of element with the given local name.
        /// </summary>
        public static XmlElement[] SelectElementArray(this XmlElement element, string name)
        {
            return Fenrorix.Xml.XmlUtil.SelectElements(element, name);
        }

        public static XmlElement FindElement(this XmlElement element, string name, bool recursive)
        {
            return (XmlElement)element.SelectSingleNode(name, recursive);
        }

        public static StreamWriter CreateTextStreamWriter(this Stream stream)
        {
            return new StreamWriter(stream);
        }

        public static StreamReader CreateTextStreamReader(this Stream stream)
        {
            return new StreamReader(stream);
        }

        public static InputStreamAdapter Adapt(this Stream stream)
        {
            return new InputStreamAdapter(stream);
        }

        /// <summary>
        /// The HTTP status of the failed request's response, or 0 when there was no HTTP response.
        /// </summary>
        public static HttpStatusCode GetHTTPResponseCode(this WebException exception)
        {
            HttpWebResponse response = exception.Response as HttpWebResponse;
            return response == null ? 0 : response.StatusCode;
        }
    }
}
