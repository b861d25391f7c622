/*
 * Builds a string-to-string map from XMP packet bytes. The constructor decodes the bytes as UTF-8
 * XML. For each rdf:Description whose rdf:li holds an rdf:Bag, it takes each rdf:li item of that
 * bag and reads its key and value through the rdf:nodeID lookups. The indexer returns null for
 * absent keys.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Fenrorix
{
	public class XmpDictionary_
	{
		private Dictionary<string, string> xmp = new Dictionary<string, string>();
		
		public XmpDictionary_()
		{
		}

		public XmpDictionary_(byte[] data)
		{
			xmp = new Dictionary<string, string>();

			var docXml = new XmlDocument();
			docXml.LoadXml(System.Text.Encoding.UTF8.GetString(data));

			var rdfElements = docXml.DocumentElement.GetElements("rdf:Description");
			for (int i = 0; i < rdfElements.Length; i += 1)
			{
				var rdfElement = rdfElements[i].GetElement("rdf:li", false);
				if (rdfElement != null)
				{
					var bagElement = rdfElement.GetElement("rdf:Bag", false);
					if (bagElement != null)
					{
						var liElements = bagElement.GetElements("rdf:li");
						for (int j = 0; j < liElements.Length; j += 1)
						{
							var liElement = liElements[j];
							var key = liElement.GetElementTag("mit:key", "rdf:nodeID");
							var value = liElement.GetElementTag("miu:value", "rdf:nodeID");
							// Dictionary.Add throws ArgumentException on a repeated key, so a
							// packet that lists a key twice fails construction.
							xmp.Add(key, value);
						}
					}
				}
			}
		}

		public string this[string key]
		{
			get
			{
				if (!xmp.ContainsKey(key))
				{
					return null;
				}
				return xmp[key];
			}
			set
			{
				// The setter also uses Add, so assigning to an existing key throws instead of
				// replacing its value.
				xmp.Add(key, value);
			}
		}

		public byte[] GetBytes()
		{
			return null;
		}

		public int Count
		{
			get
			{
				return xmp.Count;
			}
		}
	}
}
