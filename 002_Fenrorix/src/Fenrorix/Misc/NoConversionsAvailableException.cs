/*
 * Exception with no members or message of its own, recognised only by type.
 */
using System;

namespace Fenrorix.Misc
{
  public class NoConversionsAvailableException : Exception
  {
  }
}
