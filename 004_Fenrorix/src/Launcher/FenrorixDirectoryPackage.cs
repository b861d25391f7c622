/*
 * Checks whether an unpacked converter folder matches its package manifest. The constructor loads
 * the folder's manifest XML once and leaves the document null if the manifest is absent or any
 * load error occurs. IsValid then requires a FenrorixConverter root with a version attribute, at
 * least one file element, and an existing file for every listed entry. Version reads that same
 * attribute.
 */
using System;
using Fenrorix.IO;
using System.Xml;

namespace Fenrorix.Launcher
{
    class FenrorixDirectoryPackage
    {
        private File location;
        private XmlDocument xmldoc;

        public FenrorixDirectoryPackage(File location)
        {
            this.location = location;
            try
            {
                File packageFile = new File(location, "Fenrorix Converter.pkg");
                if (packageFile.Exists)
                {
                    this.xmldoc = new XmlDocument();
                    this.xmldoc.Load(packageFile.AbsolutePath);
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
                // A missing or unreadable manifest counts as invalid rather than throwing.
                if (xmldoc == null)
                    return false;

                XmlElement docelem = xmldoc.DocumentElement;
                if (docelem.LocalName != "FenrorixConverter" ||
                    !docelem.HasAttribute("version"))
                    return false;
                XmlElement[] files = Fenrorix.Xml.XmlUtil.SelectElements(docelem,"file");
                if (files.Length == 0)
                    return false;
                foreach (XmlElement file in files)
                {
                    // Each file element's text is a path relative to the package folder, and one
                    // missing file makes the whole folder invalid.
                    File entry = new File(location, file.InnerText);
                    if (!entry.Exists)
                        return false;

                }
                return true;
            }
        }

        public Version Version
        {
            get
            {
                XmlElement docelem = xmldoc.DocumentElement;
                // Needs a loaded manifest with a version attribute, so call it only after IsValid
                // returns true.
                return new Version(docelem.Attributes["version"].Value);
            }
        }

        public void Extract(File directory)
        {
            throw new NotSupportedException();
        }
    }
}
