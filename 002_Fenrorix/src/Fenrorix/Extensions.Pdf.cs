using System.Collections.Generic;
using System.IO;
using System.Xml;
using BitMiracle.LibTiff.Classic;

namespace Fenrorix
{
    public static partial class Extensions
    {
        /// <summary>
        /// Decodes one page (1-based) of a TIFF with LibTiff and returns it as a single-page,
        /// uncompressed 8-bit RGB TIFF; null when the file has no such page.
        /// </summary>
        public static byte[] GetTiffPage(Stream stream, int page)
        {
            MemoryStream data = new MemoryStream();
            stream.CopyTo(data);
            data.Position = 0;
            using (Tiff input = Tiff.ClientOpen("input", "r", data, new TiffStream()))
            {
                if (input == null || !input.SetDirectory((short)(page - 1)))
                    return null;
                int width = input.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                int height = input.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                int[] raster = new int[width * height];
                if (!input.ReadRGBAImageOriented(width, height, raster, Orientation.TOPLEFT))
                    return null;

                MemoryStream result = new MemoryStream();
                using (Tiff output = Tiff.ClientOpen("output", "w", result, new TiffStream()))
                {
                    output.SetField(TiffTag.IMAGEWIDTH, width);
                    output.SetField(TiffTag.IMAGELENGTH, height);
                    output.SetField(TiffTag.BITSPERSAMPLE, 8);
                    output.SetField(TiffTag.SAMPLESPERPIXEL, 3);
                    output.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);
                    output.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                    output.SetField(TiffTag.COMPRESSION, Compression.NONE);
                    output.SetField(TiffTag.ROWSPERSTRIP, height);
                    byte[] line = new byte[width * 3];
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            int pixel = raster[y * width + x];
                            line[x * 3] = (byte)Tiff.GetR(pixel);
                            line[x * 3 + 1] = (byte)Tiff.GetG(pixel);
                            line[x * 3 + 2] = (byte)Tiff.GetB(pixel);
                        }
                        output.WriteScanline(line, y);
                    }
                }
                return result.ToArray();
            }
        }

        /// <summary>All descendant elements with the given qualified name.</summary>
        public static XmlElement[] GetElements(this XmlElement element, string name)
        {
            List<XmlElement> found = new List<XmlElement>();
            foreach (XmlNode node in element.GetElementsByTagName(name))
                found.Add((XmlElement)node);
            return found.ToArray();
        }

        /// <summary>The first child (or, when recursive, descendant) element with the given qualified name.</summary>
        public static XmlElement GetElement(this XmlElement element, string name, bool recursive)
        {
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement && child.Name == name)
                    return (XmlElement)child;
                XmlElement found = recursive && child is XmlElement ? ((XmlElement)child).GetElement(name, true) : null;
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>The value of an attribute of the first child element with the given name; null when absent.</summary>
        public static string GetElementTag(this XmlElement element, string child, string attribute)
        {
            XmlElement tag = element.GetElement(child, false);
            return tag != null && tag.HasAttribute(attribute) ? tag.GetAttribute(attribute) : null;
        }
    }
}
