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
        public Fenrorix.IO.File OutputFile;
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
}

namespace App
{
    /// <summary>
    /// One download or conversion job: what it works on, its state and its result. Changes are
    /// announced through Changed.
    /// </summary>
    public class ToastMessage
    {
        public Ssn Sender;
        public DateTime Timestamp = DateTime.Now;
        public Fenrorix.IO.File FilePath;
        public Fenrorix.IO.File SourceFile;
        public Fenrorix.IO.File OutputFile;
        public object Source;
        public bool IsActive;
        public bool IsDirectory;
        public bool PreferredDist;
        public Tier Kind;
        public Tier Status;
        public double Amount;
        public float Progress;
        public int Count;
        public int MatchCount;
        public int TotalCount;
        public int FailedCount;
        public string Message;
        public string Details;
        public string StatusText;
        public Exception Error;
        public bool Cancelled;

        public event EventHandler Changed;

        public event EventHandler IsUpdatedChanged
        {
            add { Changed += value; }
            remove { Changed -= value; }
        }

        public void NotifyChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public void SetStatusText(string text)
        {
            StatusText = text;
        }

        public void Fail(Exception error, bool notify)
        {
            Error = error;
            Status = Tier.Failed;
            Message = error.Message;
            SetStatusText(error.Message);
            IsActive = false;
            if (notify)
                NotifyChanged();
        }

        public void MarkCompleted()
        {
            IsActive = false;
            Progress = 1;
            NotifyChanged();
        }

        public void MarkCancelled()
        {
            IsActive = false;
            Cancelled = true;
            NotifyChanged();
        }

        public void Cancel()
        {
            Status = Tier.Cancelled;
            MarkCancelled();
        }
    }
}

namespace App
{
    /// <summary>
    /// The serial number entered for phone verification.
    /// </summary>
    public class InstallMode
    {
        public InstallMode(string serialNumber)
        {
            SerialNumber = serialNumber;
        }

        public string SerialNumber { get; private set; }
    }
}

namespace App
{
    /// <summary>
    /// The user's folders.
    /// </summary>
    internal static class User
    {
        /// <summary>
        /// The converter's folder under the user's temporary folder.
        /// </summary>
        public static Fenrorix.IO.File TempFolder
        {
            get { return new Fenrorix.IO.File(System.IO.Path.GetTempPath(), System.Windows.Forms.Application.ProductName); }
        }
    }
}

namespace App
{
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Bringing a window to the front.
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr window);

        public static void ShowFormAndSetForegroundWindow(Form form)
        {
            form.Show();
            form.Activate();
        }
    }

    /// <summary>
    /// Message boxes.
    /// </summary>
    internal static class Gui
    {
        public static void ShowErrorMessageBox(Form owner, string text, string caption)
        {
            MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// The e-mail address and password of the current sign-in, kept for this run only.
    /// </summary>
    internal static class CredentialsManager
    {
        public static string EmailAddress { get; set; }
        public static string Password { get; set; }
    }

    /// <summary>
    /// The saved sign-in token, kept in the registry encrypted for the current Windows user.
    /// ValueMemberWithEncryptionKey holds the plain value; Save writes it (or removes it when null).
    /// </summary>
    internal static class EncryptedConnectionString
    {
        private const string ValueName = "ValueMemberWithEncryptionKey";

        static EncryptedConnectionString()
        {
            using (Fenrorix.RegistrySettings settings = Fenrorix.RegistrySettings.CreateWithFenrorixKey())
            {
                string stored = settings.GetStringValue(ValueName);
                if (stored != null)
                    ValueMemberWithEncryptionKey = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser));
            }
        }

        public static string ValueMemberWithEncryptionKey { get; set; }

        public static void Save()
        {
            using (Fenrorix.RegistrySettings settings = Fenrorix.RegistrySettings.CreateWithFenrorixKey())
            {
                settings.SetStringValue(ValueName, ValueMemberWithEncryptionKey == null ? null
                    : Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(ValueMemberWithEncryptionKey), null, DataProtectionScope.CurrentUser)));
            }
        }
    }
}
