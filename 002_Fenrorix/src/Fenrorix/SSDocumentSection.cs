/*
 * Holds one section's title, its header fields wrapped in a PropertyCollection, and its entry
 * list, all set once by the constructor through private setters. FindField looks up names among
 * the header fields.
 */
using System;
using System.Collections.Generic;

namespace Fenrorix
{
    public class SSDocumentSection
    {
        #region Fields

        private string title;
        private PropertyCollection<string> headerFields;
        private List<SSDocumentEntry> entries;

        #endregion

        #region Constructors

        public SSDocumentSection(string title, string[] headerFields)
        {
            Title = title;
            HeaderFields = new PropertyCollection<string>(headerFields);
            // The list starts empty; callers can still add entries through the returned reference
            // even though the setter is private.
            Entries = new List<SSDocumentEntry>();
        }

        #endregion

        #region Properties

        public string Title
        {
            get { return title; }
            private set { title = value; }
        }
        public PropertyCollection<string> HeaderFields
        {
            get { return headerFields; }
            private set { headerFields = value; }
        }
        public List<SSDocumentEntry> Entries
        {
            get { return entries; }
            private set { entries = value; }
        }

        #endregion

        #region Public Methods

        public int FindField(string name)
        {
            // Only odd positions 1, 3, 5… are compared, ignoring case. With fields
            // {"a","Name","b","Id"}, "id" returns 3, while "b" returns -1 because index 2 is
            // skipped.
            for (int c = 1; c < HeaderFields.Count; c += 2)
            {
                if (HeaderFields[c].Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return c;
                }
            }
            return -1;
        }

        #endregion
    }
}
