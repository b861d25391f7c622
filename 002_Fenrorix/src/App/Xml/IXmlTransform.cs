namespace App.Xml
{
    using System.Xml;

    /// <summary>
    ///     Transforms one XML document into another.
    /// </summary>
    internal interface IXmlTransform
    {
        /// <summary>
        ///     Transforms the given document.
        /// </summary>
        /// <param name="document">The document to transform.</param>
        /// <returns>The transformed document.</returns>
        XmlDocument Transform(XmlDocument document);
    }
}
