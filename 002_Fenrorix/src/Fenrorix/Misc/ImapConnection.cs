using System;
using System.IO;
using System.Text;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Fenrorix.Misc
{
  /// <summary>
  /// One IMAP session over TCP, with TLS when asked. Command sends a tagged command and returns
  /// the whole reply, literals included, so Gmail.ImapParser can read it. Bytes map one to one onto
  /// characters (ISO-8859-1), so a literal's length counts characters as well as bytes.
  /// </summary>
  public class ImapConnection : IDisposable
  {
    private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
    private readonly TcpClient client;
    private readonly Stream stream;
    private int tag;

    /// <summary>
    /// Connects and reads the server's greeting.
    /// </summary>
    public ImapConnection(string host, int port, bool ssl)
    {
      client = new TcpClient(host, port);
      stream = client.GetStream();
      if (ssl)
      {
        SslStream sslStream = new SslStream(stream);
        sslStream.AuthenticateAsClient(host);
        stream = sslStream;
      }
      ReadLine();
    }

    /// <summary>
    /// The reply runs up to and including the line that starts with this command's tag. A
    /// continuation request ("+ ...", as a refused XOAUTH2 sign-in sends) is answered with an
    /// empty line, after which the server sends the tagged status.
    /// </summary>
    public string Command(string command)
    {
      string prefix = "A" + (++tag) + " ";
      byte[] bytes = Latin1.GetBytes(prefix + command + "\r\n");
      stream.Write(bytes, 0, bytes.Length);
      StringBuilder reply = new StringBuilder();
      string line;
      do
      {
        line = ReadLine();
        if (line.StartsWith("+"))
        {
          stream.Write(new byte[] { (byte)'\r', (byte)'\n' }, 0, 2);
          continue;
        }
        reply.Append(line);
      }
      while (!line.StartsWith(prefix));
      return reply.ToString();
    }

    /// <summary>
    /// One line with its CRLF. A line ending in a literal header {n} goes on with the n bytes of
    /// the literal and the rest of the line after them.
    /// </summary>
    private string ReadLine()
    {
      StringBuilder line = new StringBuilder();
      while (true)
      {
        int b = stream.ReadByte();
        if (b < 0)
          throw new EndOfStreamException();
        line.Append((char)b);
        if (b != '\n' || line.Length < 2 || line[line.Length - 2] != '\r')
          continue;
        string text = line.ToString(0, line.Length - 2);
        int open = text.LastIndexOf('{');
        int length;
        if (!text.EndsWith("}") || open < 0 || !int.TryParse(text.Substring(open + 1, text.Length - open - 2), out length))
          return line.ToString();
        byte[] literal = new byte[length];
        for (int read = 0; read < length; )
        {
          int count = stream.Read(literal, read, length - read);
          if (count <= 0)
            throw new EndOfStreamException();
          read += count;
        }
        line.Append(Latin1.GetString(literal));
      }
    }

    public void Dispose()
    {
      stream.Dispose();
      client.Close();
    }
  }
}
