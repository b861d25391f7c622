/*
 * Defines one contract for reading named files from either a zip archive or a directory tree,
 * along with labels that describe the source. Callers get relative names from ListFilesOfType and
 * pass them back to OpenStream. Both implementations return names relative to the source root, so
 * the two calls line up. The zip variant keeps an open archive handle for its lifetime and
 * releases it in Dispose. The directory variant stores only a path and reads the file system on
 * each call.
 */
using System;
using System.Collections.Generic;
using Fenrorix.IO;

namespace Fenrorix
{
	public abstract class EdibSource : IDisposable
	{
		public abstract System.IO.Stream OpenStream(string file);
		public abstract string[] ListFilesOfType(string extension);
		public abstract string SourceType { get; }
		public abstract string SourceTypeLowerCase { get; }
		public abstract string Location { get; }
		public abstract void Dispose();
	}

	public class ZipEdibSource : EdibSource
	{
		string sourceZip;
		ICSharpCode.SharpZipLib.Zip.ZipFile Files;

		public ZipEdibSource(string sourceZip)
		{
			this.sourceZip = sourceZip;
			// A null path leaves Files null, so no archive is opened.
			Files = (sourceZip == null) ? null : new ICSharpCode.SharpZipLib.Zip.ZipFile(sourceZip);
		}

		public override void Dispose()
		{
			Files.DisposeIt();
		}

		public override System.IO.Stream OpenStream(string file)
		{
			// One leading backslash is removed before the entry lookup, so "\a.xml" is looked up
			// as the entry "a.xml".
			if (file.StartsWith(@"\")) { file = file.Substring(1); }
			ICSharpCode.SharpZipLib.Zip.ZipEntry entry = Files.GetEntry(file);
			if (entry == null) { throw new System.IO.IOException("Cannot load embedded resource '" + file); }
			return Files.GetInputStream(entry);
		}

		public override string[] ListFilesOfType(string extension)
		{
			List<string> files = new List<string>();
			// The filter is made to start with a dot, so "xml" and ".xml" behave the same;
			// matching is a plain suffix test on the full entry name, including any folder part.
			if (!extension.StartsWith(".")) { extension = "." + extension; }
			foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry entry in Files)
			{
				if (entry.Name.EndsWith(extension))
				{
					files.Add(entry.Name);
				}
			}
			return files.ToArray();
		}

		public override string SourceType { get { return "Archive"; } }
		public override string SourceTypeLowerCase { get { return "archive"; } }
		public override string Location { get { return sourceZip; } }
	}

	public class DirectoryEdibSource : EdibSource
	{
		string sourceDir;
		bool isDrive;
		public DirectoryEdibSource(string sourceDir, bool isDrive)
		{
			this.sourceDir = sourceDir;
			this.isDrive = isDrive;
		}

		public override void Dispose() { }

		public override System.IO.Stream OpenStream(string file)
		{
			return new System.IO.FileStream(System.IO.Path.Combine(sourceDir, file), System.IO.FileMode.Open, System.IO.FileAccess.Read);
		}

		public override string[] ListFilesOfType(string extension)
		{
			List<string> matchingFiles = new List<string>();
			if (!extension.StartsWith(".")) { extension = "." + extension; }
			this.ListInDir(sourceDir, extension, null, matchingFiles);
			return matchingFiles.ToArray();
		}

		/// <summary>
		/// Visits subdirectories depth-first before the current folder's files, carrying localPath
		/// as the path relative to sourceDir (null at the root); a match inside sub\deep is
		/// reported as "sub\deep\a.xml" on Windows.
		/// </summary>
		private void ListInDir(string pathToCheck, string filter, string localPath, List<string> filesFound)
		{
			string[] dirs = System.IO.Directory.GetDirectories(pathToCheck);
			for (int i = 0; i < dirs.Length; i++)
			{
				string subDirName = System.IO.Path.GetFileName(dirs[i]);
				string subDir = System.IO.Path.Combine(pathToCheck, subDirName);
				string subLocal = localPath;
				string subLocalFile;
				if (localPath != null)
				{
					subLocalFile = subLocal + System.IO.Path.DirectorySeparatorChar + subDirName;
				}
				else
				{
					subLocalFile = subDirName;
				}
				this.ListInDir(subDir, filter, subLocalFile, filesFound);
			}
			string[] files = System.IO.Directory.GetFiles(pathToCheck);
			for (int i = 0; i < files.Length; i++)
			{
				string file = System.IO.Path.GetFileName(files[i]);
				if (file.EndsWith(filter))
				{
					filesFound.Add(localPath == null ? file : localPath + System.IO.Path.DirectorySeparatorChar + file);
				}
			}
		}

		public override string SourceType { get { return isDrive ? "Drive" : "Directory"; } }
		public override string SourceTypeLowerCase { get { return isDrive ? "drive" : "directory"; } }
		public override string Location { get { return sourceDir; } }
	}
}
