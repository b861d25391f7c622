/*
 * Reads and unpacks a converter update archive. The constructor opens the archive once, pulls the
 * manifest entry out of it and keeps only the parsed XML. A missing archive, a missing entry, or
 * any read or parse error leaves that XML null. IsValid applies the same manifest checks as the
 * directory package, but reopens the archive to confirm that every listed file has an entry.
 * Extract opens the archive again to write its file entries under a target folder, skipping any
 * entry whose path would land outside that folder.
 */
using System;
using Fenrorix.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml;
using ICSharpCode.SharpZipLib.Core;

namespace Fenrorix.Launcher
{
    class FenrorixZipPackage
    {
        private File zipFile;
        private XmlDocument xmldoc;

        public FenrorixZipPackage(File zipFile)
        {
            this.zipFile = zipFile;

            try
            {
                if (zipFile.Exists)
                {
                    using (System.IO.FileStream fs = System.IO.File.OpenRead(zipFile.AbsolutePath))
                    {
                        using (ZipFile zf = new ZipFile(fs))
                        {
                            ZipEntry packageFile = zf.GetEntry("Fenrorix Converter.pkg");
                            // Without the manifest entry the package is treated as invalid, and
                            // the early return still disposes both using blocks.
                            if (packageFile == null)
                            {
                                this.xmldoc = null;
                                return;
                            }
                            using (System.IO.StreamReader reader = new System.IO.StreamReader(zf.GetInputStream(packageFile)))
                            {
                                this.xmldoc = new XmlDocument();
                                // The whole manifest is read into memory as a string before it is
                                // parsed.
                                this.xmldoc.LoadXml(reader.ReadToEnd());
                            }
                        }
                    }
                }
                else
                {
                    this.xmldoc = null;
                }
            }
            catch
            {
                this.xmldoc = null;
            }
        }

        public bool IsValid
        {
            get
            {
                if (xmldoc == null)
                    return false;

                XmlElement docelem = xmldoc.DocumentElement;
                if (docelem.LocalName != "FenrorixConverter" || 
                    !docelem.HasAttribute("version"))
                    return false;
                XmlElement[] files = Fenrorix.Xml.XmlUtil.SelectElements(docelem, "file");
                if (files.Length == 0)
                    return false;

                // The archive is reopened here because the constructor closed it, so an archive
                // deleted or locked since construction throws from this getter instead of
                // returning false.
                using (System.IO.FileStream fs = System.IO.File.OpenRead(zipFile.AbsolutePath))
                {
                    using (ZipFile zf = new ZipFile(fs))
                    {
                        foreach (XmlElement file in files)
                        {
                            // FindEntry with ignoreCase set to true matches names regardless of
                            // letter case and returns -1 when no entry matches, so one absent
                            // entry fails the check.
                            if (zf.FindEntry(file.InnerText, true) < 0)
                                return false;
                        }
                    }
                }
                return true;
            }
        }

        public Version Version
        {
            get
            {
                XmlElement docelem = xmldoc.DocumentElement;
                return new Version(docelem.Attributes["version"].Value);
            }
        }

        public void Extract(File outputDirectory)
        {
            ZipFile zf = null;
            try
            {
                System.IO.FileStream fs = System.IO.File.OpenRead(zipFile.AbsolutePath);
                zf = new ZipFile(fs);
                // Directory entries are skipped because MkDirs on each file's parent creates the
                // folder tree as needed.
                foreach (ZipEntry zipEntry in zf)
                {
                    if (!zipEntry.IsFile)
                    {
                        // Ignore directories
                        continue;              
                    }
                    String entryFileName = zipEntry.Name;

                    byte[] buffer = new byte[4096];
                    System.IO.Stream zipStream = zf.GetInputStream(zipEntry);

                    File outputFile = new File(outputDirectory, entryFileName);
                    // An entry named ..\x would resolve beside the output folder rather than
                    // inside it, so it is dropped without an error.
                    if (!IsWithinDirectory(outputDirectory, outputFile))
                    {
                        // Ignore entries that resolve outside the output directory
                        continue;
                    }
                    outputFile.ParentFile.MkDirs();

                    using (System.IO.FileStream streamWriter = System.IO.File.Create(outputFile.AbsolutePath))
                    {
                        StreamUtils.Copy(zipStream, streamWriter, buffer);
                    }
                }
            }
            finally
            {
                if (zf != null)
                {
                    // The archive wraps fs without a using block, so setting ownership here lets
                    // Close release the file handle as well.
                    zf.IsStreamOwner = true; // Makes close also shut the underlying stream
                    zf.Close(); // Ensure we release resources
                }
            }
        }

        private static bool IsWithinDirectory(File directory, File file)
        {
            // GetFullPath collapses .. segments. The added trailing separator stops a sibling such
            // as C:\Run2 from matching a base of C:\Run, and the comparison ignores case as
            // Windows paths do.
            string basePath = System.IO.Path.GetFullPath(directory.AbsolutePath);
            if (!basePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                basePath += System.IO.Path.DirectorySeparatorChar;
            string targetPath = System.IO.Path.GetFullPath(file.AbsolutePath);
            return targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

    }
}
