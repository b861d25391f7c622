using System.Collections.Generic;
using Fenrorix.SocialSecurity;

namespace Fenrorix
{
    /// <summary>
    /// The index of one case-file package: its header values and its document sections.
    /// </summary>
    public partial class SSDocumentIndex
    {
        public SSDocumentIndex(string id)
        {
            Id = id;
            Sections = new List<SSDocumentSection>();
        }

        public string Id { get; private set; }
        public Ssn? Ssn { get; set; }
        public string Name { get; set; }
        public string SubmissionDate { get; set; }
        public string OId { get; set; }
        public string DisbursementDate { get; set; }
        public List<SSDocumentSection> Sections { get; private set; }

        /// <summary>
        /// The number of entries in all sections.
        /// </summary>
        public int Count
        {
            get
            {
                int count = 0;
                foreach (SSDocumentSection section in Sections)
                    count += section.Entries.Count;
                return count;
            }
        }
    }

    /// <summary>
    /// One document of a section. Its items are the values of the section's header fields, in
    /// the order of the field names at the odd header positions.
    /// </summary>
    public partial class SSDocumentEntry
    {
        public SSDocumentEntry(SSDocumentSection section, string uri, string[] items, string displayName, EdibSource source, bool loadPageCount)
        {
            Section = section;
            Uri = uri;
            DisplayName = displayName;
            Source = source;
            Fields = new FieldsCollection();
            for (int i = 0; i < items.Length && 2 * i + 1 < section.HeaderFields.Count; i++)
                Fields.Add(section.HeaderFields[2 * i + 1], items[i]);
        }

        public SSDocumentSection Section { get; private set; }
        public string Uri { get; private set; }
        public string DisplayName { get; private set; }
        public EdibSource Source { get; private set; }
        public FieldsCollection Fields { get; private set; }

        /// <summary>
        /// Field values by name, ignoring case; an absent name reads as null.
        /// </summary>
        public partial class FieldsCollection
        {
            private readonly Dictionary<string, string> values = new Dictionary<string, string>(System.StringComparer.InvariantCultureIgnoreCase);

            public void Add(string name, string value)
            {
                values[name] = value;
            }

            public string this[string name]
            {
                get
                {
                    string value;
                    return name != null && values.TryGetValue(name, out value) ? value : null;
                }
            }

            /// <summary>
            /// The value of the first of the names that is present.
            /// </summary>
            public string TryGetValue(params string[] names)
            {
                foreach (string name in names)
                    if (this[name] != null)
                        return this[name];
                return null;
            }
        }
    }

    public partial class PropertyCollection<T>
    {
        private readonly T[] items;

        public PropertyCollection(T[] items)
        {
            this.items = items;
        }

        public int Count
        {
            get { return items.Length; }
        }

        public T this[int index]
        {
            get { return items[index]; }
        }
    }

    /// <summary>
    /// The names that the case-file package format uses.
    /// </summary>
    public static class LocalizationService
    {
        public static readonly LocaleProperties CurrentLocaleProperties = new LocaleProperties();

        public class LocaleProperties
        {
            public string XmlIndexFileName = "index.html";
            public string ContextExpression = "context";
            public string RequiredResultMailtracking = "mail tracking";
            public string RequiredResultDocname = "no documents";
            public string FQDNProtocol = @"^\w+://";
        }
    }
}
