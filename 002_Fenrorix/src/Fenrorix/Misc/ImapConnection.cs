using System.Net.Sockets;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Fenrorix.Misc
{
  /// <summary>
  /// Declares no members, so instances carry no state.
  /// </summary>
  public class ImapConnection
  {
  }
}
