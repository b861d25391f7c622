// Proxy classes of this assembly called by EreConnection and the App.Xml transforms: each holds
// one call on the real target. Targets marked "(judged)" are not proven by a plain twin in the
// repository; see shared/gaps/proxies.md. SingletonHolder0812 (Trim), which SSPdfIndexWriter
// calls too, is in PdfHolders.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

internal static class DefaultHolder022 { internal static string Call(string format, object arg0, object arg1) { return string.Format(format, arg0, arg1); } }
internal static class DefaultHolder075 { internal static XmlDocument Call() { return new XmlDocument(); } }
// (judged) an exception with a message.
internal static class Holder006 { internal static Exception Create(string message) { return new Exception(message); } }
internal static class Holder013 { internal static string Invoke(XmlNode node) { return node.InnerText; } }
internal static class Holder106 { internal static bool Invoke(string text, string prefix) { return text.StartsWith(prefix); } }
internal static class Holder111 { internal static XmlElement[] Call(XmlElement parent, string name) { return Fenrorix.Xml.XmlUtil.SelectElements(parent, name); } }
internal static class Holder135 { internal static XmlElement Invoke(List<XmlElement> list, int index) { return list[index]; } }
internal static class Holder136 { internal static List<XmlElement> Call(XmlDocument document, string name) { return Fenrorix.Extensions.SelectElements(document, name); } }
internal static class Holder139 { internal static int Invoke(Stream stream) { return stream.ReadByte(); } }
internal static class InstanceHolder050
{
    internal static XmlAttribute Call(XmlElement element, string name, string value)
    {
        element.SetAttribute(name, value);
        return element.GetAttributeNode(name);
    }
}
internal static class InstanceHolder0682 { internal static XmlElement Call(XmlElement parent, string name) { return (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name)); } }
// (judged) the password clean-up before it is posted.
internal static class InstanceHolder0722 { internal static string Invoke(string text) { return text.Trim(); } }
internal static class InstanceHolder108 { internal static int Invoke(string text, char c) { return text.IndexOf(c); } }
internal static class InstanceHolder110 { internal static int Invoke(List<XmlElement> list) { return list.Count; } }
internal static class InstanceHolder138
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
internal static class Sentinel108 { internal static XmlAttribute Invoke(XmlAttributeCollection attributes, string name) { return attributes[name]; } }
internal static class SingletonHolder001 { internal static XmlNode Invoke(XmlNode parent, XmlNode child) { return parent.AppendChild(child); } }
internal static class SingletonHolder0042 { internal static void Invoke(List<XmlElement> list, XmlElement element) { list.Add(element); } }
internal static class SingletonHolder0252 { internal static XmlElement Call(XmlDocument document, string xpath) { return (XmlElement)document.SelectSingleNode(xpath); } }
internal static class SingletonHolder0362
{
    internal static XmlElement Call(XmlElement parent, string name, string text)
    {
        XmlElement element = InstanceHolder0682.Call(parent, name);
        element.InnerText = text;
        return element;
    }
}
// (judged) EreConnection's pause before each document-list request.
internal static class SingletonHolder0412 { internal static void Invoke(int milliseconds) { System.Threading.Thread.Sleep(milliseconds); } }
internal static class SingletonHolder043 { internal static string Invoke(XmlAttribute attribute) { return attribute.Value; } }
internal static class SingletonHolder0552 { internal static List<XmlElement> Call() { return new List<XmlElement>(); } }
internal static class SingletonHolder056 { internal static int Invoke(Stream stream, byte[] buffer, int offset, int count) { return stream.Read(buffer, offset, count); } }
// (judged) an exception with a message.
internal static class SingletonHolder074
{
    internal static Exception Create(string message) { return new Exception(message); }
    internal static Exception Call(string message) { return new Exception(message); }
}
internal static class SingletonHolder0862 { internal static XmlElement Call(XmlElement parent, string name, bool recursive) { return (XmlElement)Fenrorix.Extensions.SelectSingleNode(parent, name, recursive); } }
internal static class SingletonHolder1013 { internal static XmlElement Call(ref List<XmlElement>.Enumerator enumerator) { return enumerator.Current; } }
// (judged) the child elements with the name, whose number must lie between min and max.
internal static class SingletonHolder1024
{
    internal static XmlElement[] Call(XmlElement parent, string name, int min, int max)
    {
        XmlElement[] elements = Fenrorix.Xml.XmlUtil.SelectElements(parent, name);
        if (elements.Length < min || elements.Length > max)
            throw new XmlException(string.Format("{0} <{1}> elements, expected {2} to {3}", elements.Length, name, min, max));
        return elements;
    }
}
internal static class SingletonHolder124 { internal static bool Call(string a, string b) { return a == b; } }
internal static class SingletonHolder1282 { internal static List<XmlElement>.Enumerator Invoke(List<XmlElement> list) { return list.GetEnumerator(); } }
internal static class SingletonHolder1352 { internal static string Invoke(XmlElement element, string name) { return element.GetAttribute(name); } }
internal static class SingletonHolder1382 { internal static XmlAttributeCollection Invoke(XmlElement element) { return element.Attributes; } }
internal static class SingletonHolder1393 { internal static bool Call(ref List<XmlElement>.Enumerator enumerator) { return enumerator.MoveNext(); } }
internal static class SingletonHolder1463 { internal static string Invoke(string text, int start, int length) { return text.Substring(start, length); } }
internal static class SingletonHolder17 { internal static string Invoke(string text, int start) { return text.Substring(start); } }
internal static class SingletonHolder18 { internal static List<XmlElement> Call(XmlElement parent, string name) { return Fenrorix.Extensions.SelectElements(parent, name); } }
internal static class SingletonHolder48 { internal static XmlElement Invoke(XmlDocument document) { return document.DocumentElement; } }
internal static class SingletonHolder53 { internal static bool Call(string a, string b) { return a != b; } }
internal static class SingletonHolder832 { internal static XmlElement Invoke(XmlDocument document, string name) { return document.CreateElement(name); } }
internal static class StaticHolder03 { internal static Exception Create() { return new EndOfStreamException(); } }
internal static class StaticHolder031 { internal static XmlDocument Invoke(XmlNode node) { return node.OwnerDocument; } }
internal static class StaticHolder28 { internal static int Invoke() { return Fenrorix.FenrorixConfiguration.GetNextEreExpiration(); } }
internal static class StaticHolder76 { internal static void Invoke(Stream stream, uint position) { stream.Position = position; } }
internal static class StaticHolder77 { internal static string Invoke(XmlElement element) { return element.Name; } }
// (judged) the child elements with the name, at least count of them.
internal static class StaticHolder89
{
    internal static XmlElement[] Call(XmlElement parent, string name, int count)
    {
        XmlElement[] elements = Fenrorix.Xml.XmlUtil.SelectElements(parent, name);
        if (elements.Length < count)
            throw new XmlException(string.Format("{0} <{1}> elements, expected at least {2}", elements.Length, name, count));
        return elements;
    }
}
