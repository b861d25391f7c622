// Proxy classes of this assembly called by EreConnection and the App.Xml transforms: each holds
// one call on the real target. Targets marked "(judged)" are not proven by a plain twin in the
// repository. StringTrim, which SSPdfIndexWriter calls too, is in PdfHolders.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

internal static class StringFormatTwoArguments { internal static string Call(string format, object arg0, object arg1) { return string.Format(format, arg0, arg1); } }
internal static class NewXmlDocument { internal static XmlDocument Call() { return new XmlDocument(); } }
internal static class XmlNodeInnerText { internal static string Invoke(XmlNode node) { return node.InnerText; } }
internal static class StringStartsWith { internal static bool Invoke(string text, string prefix) { return text.StartsWith(prefix); } }
internal static class XmlUtilSelectElements { internal static XmlElement[] Call(XmlElement parent, string name) { return Fenrorix.Xml.XmlUtil.SelectElements(parent, name); } }
internal static class ListOfXmlElementItem { internal static XmlElement Invoke(List<XmlElement> list, int index) { return list[index]; } }
internal static class ExtensionsSelectElementsInDocument { internal static List<XmlElement> Call(XmlDocument document, string name) { return Fenrorix.Extensions.SelectElements(document, name); } }
internal static class StreamReadByte { internal static int Invoke(Stream stream) { return stream.ReadByte(); } }
internal static class SetAttributeAndReturnNode
{
    internal static XmlAttribute Call(XmlElement element, string name, string value)
    {
        element.SetAttribute(name, value);
        return element.GetAttributeNode(name);
    }
}
internal static class AppendNewChildElement { internal static XmlElement Call(XmlElement parent, string name) { return (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name)); } }
internal static class StringIndexOf { internal static int Invoke(string text, char c) { return text.IndexOf(c); } }
internal static class ListOfXmlElementCount { internal static int Invoke(List<XmlElement> list) { return list.Count; } }
internal static class GetChildElements
{
    internal static XmlElement[] Call(XmlElement parent)
    {
        List<XmlElement> elements = new List<XmlElement>();
        foreach (XmlNode node in parent.ChildNodes)
            if (node is XmlElement)
                elements.Add((XmlElement)node);
        return elements.ToArray();
    }
}
internal static class XmlAttributeCollectionItemOf { internal static XmlAttribute Invoke(XmlAttributeCollection attributes, string name) { return attributes[name]; } }
internal static class XmlNodeAppendChild { internal static XmlNode Invoke(XmlNode parent, XmlNode child) { return parent.AppendChild(child); } }
internal static class ListOfXmlElementAdd { internal static void Invoke(List<XmlElement> list, XmlElement element) { list.Add(element); } }
internal static class XmlDocumentSelectSingleNode { internal static XmlElement Call(XmlDocument document, string xpath) { return (XmlElement)document.SelectSingleNode(xpath); } }
internal static class AppendNewChildElementWithText
{
    internal static XmlElement Call(XmlElement parent, string name, string text)
    {
        XmlElement element = AppendNewChildElement.Call(parent, name);
        element.InnerText = text;
        return element;
    }
}
// (judged) EreConnection's pause before each document-list request.
internal static class ThreadSleep { internal static void Invoke(int milliseconds) { System.Threading.Thread.Sleep(milliseconds); } }
internal static class XmlAttributeValue { internal static string Invoke(XmlAttribute attribute) { return attribute.Value; } }
internal static class NewListOfXmlElement { internal static List<XmlElement> Call() { return new List<XmlElement>(); } }
internal static class StreamRead { internal static int Invoke(Stream stream, byte[] buffer, int offset, int count) { return stream.Read(buffer, offset, count); } }
// (judged) an exception with a message.
internal static class NewException
{
    internal static Exception Create(string message) { return new Exception(message); }
    internal static Exception Call(string message) { return new Exception(message); }
}
internal static class ExtensionsSelectSingleNode { internal static XmlElement Call(XmlElement parent, string name, bool recursive) { return (XmlElement)Fenrorix.Extensions.SelectSingleNode(parent, name, recursive); } }
internal static class ListOfXmlElementEnumeratorCurrent { internal static XmlElement Call(ref List<XmlElement>.Enumerator enumerator) { return enumerator.Current; } }
// (judged) the child elements with the name, whose number must lie between min and max.
internal static class SelectElementsWithCountInRange
{
    internal static XmlElement[] Call(XmlElement parent, string name, int min, int max)
    {
        XmlElement[] elements = Fenrorix.Xml.XmlUtil.SelectElements(parent, name);
        if (elements.Length < min || elements.Length > max)
            throw new XmlException(string.Format("{0} <{1}> elements, expected {2} to {3}", elements.Length, name, min, max));
        return elements;
    }
}
internal static class StringEqualityOperator { internal static bool Call(string a, string b) { return a == b; } }
internal static class ListOfXmlElementGetEnumerator { internal static List<XmlElement>.Enumerator Invoke(List<XmlElement> list) { return list.GetEnumerator(); } }
internal static class XmlElementGetAttribute { internal static string Invoke(XmlElement element, string name) { return element.GetAttribute(name); } }
internal static class XmlElementAttributes { internal static XmlAttributeCollection Invoke(XmlElement element) { return element.Attributes; } }
internal static class ListOfXmlElementEnumeratorMoveNext { internal static bool Call(ref List<XmlElement>.Enumerator enumerator) { return enumerator.MoveNext(); } }
internal static class StringSubstringWithLength { internal static string Invoke(string text, int start, int length) { return text.Substring(start, length); } }
internal static class StringSubstringToEnd { internal static string Invoke(string text, int start) { return text.Substring(start); } }
internal static class ExtensionsSelectElementsInElement { internal static List<XmlElement> Call(XmlElement parent, string name) { return Fenrorix.Extensions.SelectElements(parent, name); } }
internal static class XmlDocumentDocumentElement { internal static XmlElement Invoke(XmlDocument document) { return document.DocumentElement; } }
internal static class StringInequalityOperator { internal static bool Call(string a, string b) { return a != b; } }
internal static class XmlDocumentCreateElement { internal static XmlElement Invoke(XmlDocument document, string name) { return document.CreateElement(name); } }
internal static class NewEndOfStreamException { internal static Exception Create() { return new EndOfStreamException(); } }
internal static class XmlNodeOwnerDocument { internal static XmlDocument Invoke(XmlNode node) { return node.OwnerDocument; } }
internal static class FenrorixConfigurationGetNextEreExpiration { internal static int Invoke() { return Fenrorix.FenrorixConfiguration.GetNextEreExpiration(); } }
internal static class SetStreamPosition { internal static void Invoke(Stream stream, uint position) { stream.Position = position; } }
internal static class XmlElementName { internal static string Invoke(XmlElement element) { return element.Name; } }
// (judged) the child elements with the name, at least count of them.
internal static class SelectElementsWithMinimumCount
{
    internal static XmlElement[] Call(XmlElement parent, string name, int count)
    {
        XmlElement[] elements = Fenrorix.Xml.XmlUtil.SelectElements(parent, name);
        if (elements.Length < count)
            throw new XmlException(string.Format("{0} <{1}> elements, expected at least {2}", elements.Length, name, count));
        return elements;
    }
}
