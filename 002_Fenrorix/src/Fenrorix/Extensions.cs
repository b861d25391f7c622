using System;
using System.Xml;

namespace Fenrorix
{
    /// <summary>
    /// Extension methods that the library's files call.
    /// </summary>
    public static partial class Extensions
    {
        /// <summary>
        /// The first child element (or, when recursive, descendant) with the given local name.
        /// </summary>
        public static XmlNode SelectSingleNode(this XmlNode node, string name, bool recursive)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child is XmlElement && child.LocalName == name)
                    return child;
                XmlNode found = recursive ? child.SelectSingleNode(name, true) : null;
                if (found != null)
                    return found;
            }
            return null;
        }

        public static void DisposeIt(this ICSharpCode.SharpZipLib.Zip.ZipFile zip)
        {
            if (zip != null)
                zip.Close();
        }
    }
}
