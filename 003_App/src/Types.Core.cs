// Types that the converter's core files use and that no file of the program defined.
using System;
using System.IO;
using System.ServiceModel;
using Fenrorix.SocialSecurity;

namespace App
{
    /// <summary>
    /// The steps of a session with the government site, in the order they are compared.
    /// </summary>
    public enum StepKind
    {
        LoggedOut,
        Disconnected,
        EnteringCredentials,
        LoggingIn,
        LoginFailed,
        LoggedIn
    }

    /// <summary>
    /// A record of one built or failed document, reported through ClientService.
    /// </summary>
    public class DownloadRequest
    {
        public Ssn PersonNumber;
        public Ssn Ssn;
        public string DocumentName;
        public string Name;
        public DateTime CreatedAt;
        public DateTime Submitted;
        public bool OnlineMode;
        public string OutputFile;
        public Fenrorix.IO.File SourceFile;
        public int PageCount;
        public int DocumentCount;
        public bool Succeeded;
        public bool ShowWarnings;
        public bool IsAutomatic;
        public Tier Tier;
        public string ClientInfo;
        public Version ClientVersion;
    }

    /// <summary>
    /// The service contract of InterprocessService: a later launch asks the running copy to come
    /// forward or to exit, and reads its version.
    /// </summary>
    [ServiceContract]
    public interface IFenrorixInterprocess
    {
        [OperationContract]
        void Activate();

        [OperationContract]
        void Exit();

        string Version
        {
            [OperationContract]
            get;
        }
    }

    /// <summary>
    /// Reads a whole stream.
    /// </summary>
    internal static class ByteReader
    {
        public static byte[] ReadAll(long bufferSize, Stream stream)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                byte[] buffer = new byte[bufferSize];
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                    memory.Write(buffer, 0, read);
                return memory.ToArray();
            }
        }
    }
}
