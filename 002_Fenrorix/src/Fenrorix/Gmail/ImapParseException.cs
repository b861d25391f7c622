/*
 * Exception carrying an integer Location, which the parameterless constructor sets to -1.
 */
using System;

namespace Fenrorix.Gmail
{
  public class ImapParseException : Exception
  {
    public ImapParseException()
    {
      this.Location = -1;
    }

    public ImapParseException(Int32 location)
    {
      this.Location = location;
    }

    public Int32 Location { get; set; }
  }
}
