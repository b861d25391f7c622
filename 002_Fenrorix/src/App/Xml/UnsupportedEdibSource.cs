/*
 * Satisfies the source contract without any backing files: each stream, listing and descriptive
 * member throws NotSupportedException, while construction and Dispose succeed and do nothing.
 */
using System;

namespace App.Xml
{
	class UnsupportedEdibSource : Fenrorix.EdibSource
	{
		public UnsupportedEdibSource() { }

		public override System.IO.Stream OpenStream(string file) { throw new NotSupportedException(); }
		public override string[] ListFilesOfType(string extension) { throw new NotSupportedException(); }
		public override void Dispose() { }
		public override string SourceType { get { throw new NotSupportedException(); } }
		public override string SourceTypeLowerCase { get { throw new NotSupportedException(); } }
		public override string Location { get { throw new NotSupportedException(); } }
	}
}
