using System;
using System.Collections.Generic;
using System.Linq;

namespace Fenrorix
{
    /// <summary>
    /// The header values and kinds of an index that the converter program reads and copies.
    /// </summary>
    public partial class SSDocumentIndex
    {
        public string Claimant { get; set; }
        public string Representative { get; set; }
        public string Office { get; set; }
        public string CaseNumber { get; set; }
        public DateTime Created { get; set; }
        public EdibSource Source { get; set; }

        /// <summary>
        /// True when the index was read from a zip archive.
        /// </summary>
        public bool IsArchive
        {
            get { return Source is ZipEdibSource; }
        }

        /// <summary>
        /// True when the documents are written into a PDF, that is when they were not read from
        /// an archive.
        /// </summary>
        public bool IsPdf
        {
            get { return !IsArchive; }
        }

        /// <summary>
        /// True for an index of several claimants: it carries no single social security number.
        /// </summary>
        public bool IsBatch
        {
            get { return isBatch ?? !Ssn.HasValue; }
            set { isBatch = value; }
        }

        private bool? isBatch;
    }

    /// <summary>
    /// The names under which the converter program reads an entry: Title (the second
    /// constructor argument), Location (the fourth), the document code and the page count.
    /// </summary>
    public partial class SSDocumentEntry
    {
        public string Title
        {
            get { return Uri; }
        }

        public string Location
        {
            get { return DisplayName; }
        }

        public string DocumentCode { get; set; }

        public int Count { get; set; }

        /// <summary>
        /// Reads the page count again from the entry's file in its source: the number of pages
        /// of the image.
        /// </summary>
        public void Reload()
        {
            naturalImageCount = -1;
            Count = NaturalImageCount;
        }

        public partial class FieldsCollection
        {
            /// <summary>
            /// The values, in the order they were added.
            /// </summary>
            public string[] Clone()
            {
                return values.Values.ToArray();
            }

            public int Count
            {
                get { return values.Count; }
            }

            /// <summary>
            /// The value at the position, in the order the values were added.
            /// </summary>
            public string this[int index]
            {
                get { return values.Values.ElementAt(index); }
            }
        }
    }

    public partial class PropertyCollection<T>
    {
        public T[] Clone()
        {
            return (T[])items.Clone();
        }
    }

    /// <summary>
    /// Two values kept together.
    /// </summary>
    public class Pair<T1, T2>
    {
        public T1 first;
        public T2 second;

        public Pair(T1 first, T2 second)
        {
            this.first = first;
            this.second = second;
        }
    }
}
