/*
 * Implements IXmlTransform with a Transform that ignores its input document and always returns
 * null.
 */
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
namespace App.Xml {
    internal class BasicSigningContext : IXmlTransform {
        public BasicSigningContext() {
        }

        public XmlDocument Transform(XmlDocument document) {
            return null;
        }
    }
}
