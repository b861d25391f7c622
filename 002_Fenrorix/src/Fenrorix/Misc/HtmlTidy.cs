/*
 * Runs HTML text through Tidy with XHTML/XML output and loads the result into an XmlDocument.
 * Output lacking "<body" gets one appended first, and every failure is rethrown wrapped in a plain
 * Exception.
 */
using System;
using System.Xml;
using TidyManaged;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Expando;
using System.Security;

namespace Fenrorix.Misc
{
  public class HtmlTidy
  {
    public static XmlDocument ParseToXhtml(string untidied)
    {
      try
      {
        var document = Document.FromString(untidied);
        document.Quiet = true;
        document.ErrorsOnly = true;
        document.TidyXhtmlOut = true;
        document.TidyXmlOut = true;
        document.DocType = DocTypeMode.Loose;
        document.Clean();
        var tidied = document.Save();
        if(tidied.IndexOf("<body") == -1)
        {
          tidied = tidied + "<body>";
        }
        var xDocument = new XmlDocument();
        xDocument.LoadXml(tidied);
        return xDocument;
      }
      catch(COMException ce)
      {
        // COM failures keep a separate message, so this catch must stay ahead of the general
        // Exception catch.
        throw new Exception("Unable to execute COM method.", ce);
      }
      catch(Exception e)
      {
        throw new Exception("Unable to parse document.", e);
      }
    }
  }
}
