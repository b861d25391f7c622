/*
 * Passes an XML document through a fixed, ordered chain of transforms and returns the first
 * non-null result. If no transform produces one, it returns null.
 */
namespace Fenrorix.Misc.Parsers
{
    using System.Collections.Generic;
    using System.Xml;
    using App.Xml;

    public static class SSParser
    {

        #region members

        // Static Members

        private static List<IXmlTransform> __parsers = null;

        #endregion

        #region constructors

        // Static Constructors

        static SSParser()
        {
        }

        #endregion

        #region methods

        // Static Methods

        public static XmlDocument Parse(XmlDocument xhtml)
        {
            // The list is built on the first call and reused on later calls. The order in which
            // transforms are added is the order they are tried.
            if (__parsers == null)
            {
                __parsers = new List<IXmlTransform>();

                __parsers.Add(
                    new XmlDocumentTransform());

                __parsers.Add(
                    new XmlSigner());

                __parsers.Add(
                    new BasicSigningContext());
            }

            foreach (var parser in __parsers)
            {
                try
                {
                    // If a transform throws, the empty catch treats it the same as a null result,
                    // and the loop moves on to the next one.
                    var result = parser.Transform(xhtml);

                    if (result != null)
                    {
                        return result;
                    }
                }
                catch
                {
                }
            }

            // This is reached only when every transform returned null or threw.
            return null;
        }

        #endregion

    }
}
