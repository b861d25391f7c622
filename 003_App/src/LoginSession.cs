/*
 * Keeps process-wide login state in static fields and runs the login dialogs. The interactive path
 * shows a LoginForm, then either connects on a background thread with a saved token behind a wait
 * dialog or asks for a passcode. On success it installs the connection as ActiveConnection and
 * moves LoginState to LoggedIn. Apart from the static constructor, only ChangeLoginState writes
 * LoginState, and it raises LoginStateChanged. Setting ActiveConnection hooks the connection's
 * LoggedOff and Expired events, so a lost connection is disposed and the state falls back. The
 * static form fields record which dialog is open, so the public entry points bring it forward
 * instead of opening a second one.
 */
using System;
using System.Windows.Forms;
using Fenrorix;

namespace App
{
  internal partial class LoginSession
  {
    public const string GmailTokenName = "FullyAutomatedGmailToken";

    /// <summary>
    /// Each of these holds the dialog of its kind that is currently open, or null once it closes.
    /// </summary>
    private static LoginForm         loginForm         = null;
    private static PasscodeForm      passcodeForm      = null;
    private static LoginWaitForm     loginWaitForm     = null;
    private static StatusForm        statusForm        = null;
    private static ConfirmForm       confirmForm       = null;
    private static ConnectionForm    connectionForm    = null;
    private static DocumentIndexForm documentIndexForm = null;
    private static MainForm2         mainForm          = null;
    private static EreConnection     activeConnection;
    private static bool              loginPending      = false;
    private static DateTime          lastLoginTime;
    private static bool              closing           = false;
    private static EreConnector      pendingConnector  = null;

    /// <summary>
    /// Runs before any member is used, so LoginState starts at LoggedOut with a DownloadService
    /// already present.
    /// </summary>
    static LoginSession()
    {
      DownloadManager = new DownloadService();
      LoginState      = StepKind.LoggedOut;
    }

    public static StepKind LoginState { get; private set; }
    public static DownloadService DownloadManager { get; private set; }

    public static EreConnection ActiveConnection
    {
      get { return activeConnection; }
      set
      {
        // Assigning the same connection again returns early, so handlers are not attached twice
        // and ConnectionChanged does not fire again.
        if (ReferenceEquals(activeConnection, value))
        {
          return;
        }

        activeConnection = value;

        if (value != null)
        {
          // The lambdas capture value, not the field, so OnConnectionLost can ignore an event from
          // a connection that has since been replaced.
          activeConnection.LoggedOff      += (sender, e) => OnConnectionLost(value);
          activeConnection.Expired        += (sender, e) => OnConnectionLost(value);
          Globals.Current.EreConnection = value;
        }

        // A null assignment still raises ConnectionChanged and updates the status, but leaves
        // Globals.Current.EreConnection unchanged.
        OnConnectionChanged(typeof (LoginSession), new ConnectionEventArgs { Connection = activeConnection });
        ConnectionStatus.Update(activeConnection);
      }
    }

    public static bool IsFormOpen
    {
      // Reflects only connectionForm; the login, passcode, wait, status and confirm dialogs are
      // not counted.
      get { return connectionForm != null; }
    }

    public static event EventHandler<ConnectionEventArgs> ConnectionChanged;

    private static void OnConnectionChanged(object sender, ConnectionEventArgs e)
    {
      if (ConnectionChanged != null)
      {
        ConnectionChanged(sender, e);
      }
    }

    public static event EventHandler<LoginStateChangedEventArgs> LoginStateChanged;

    private static void OnLoginStateChanged(StepKind oldState, StepKind newState)
    {
      // Copying to a local keeps a handler that unsubscribes between the check and the call from
      // causing a null invocation.
      EventHandler<LoginStateChangedEventArgs> handler = LoginStateChanged;
      if (handler != null)
      {
        handler(typeof (LoginSession), new LoginStateChangedEventArgs { PreviousLoginState = oldState, LoginState = newState });
      }
    }

    private static void OnConnectionLost(EreConnection connection)
    {
      // Stale events from an older connection are dropped here.
      if (!ReferenceEquals(activeConnection, connection))
      {
        return;
      }

      activeConnection.Dispose();
      activeConnection = null;

      // The fallback state depends on whether a token is still stored: Disconnected if so,
      // otherwise LoggedOut.
      if (HasSavedToken)
      {
        ChangeLoginState(StepKind.Disconnected);
      }
      else
      {
        ChangeLoginState(StepKind.LoggedOut);
      }
    }

    public static void ShowFormsOnUiThread()
    {
      Fenrorix.Ui.UiThread.Invoke(() =>
      {
        // An open confirm or status dialog takes priority, with confirm checked first; it is
        // brought forward with an error box and nothing else starts.
        Form form1 = null;
        if (confirmForm != null)
        {
          form1 = confirmForm;
        }
        else if (statusForm != null)
        {
          form1 = statusForm;
        }

        if (form1 != null)
        {
          NativeMethods.ShowFormAndSetForegroundWindow(form1);
          Gui.ShowErrorMessageBox(form1, ResourceStrings.GetString(70860), ResourceStrings.GetString(1597));
        }
        else
        {
          StepKind loginState = LoginState;

          if (loginState == StepKind.LoggedIn)
          {
            SubmissionForm.ScanAndShowForm(activeConnection);
          }
          else if (loginState == StepKind.LoggedOut)
          {
            // The interactive login runs first, and the scan happens only if it returns a
            // connection.
            EreConnection connection = TryToClearEncryptedConnectionString(null);
            if (connection != null)
            {
              SubmissionForm.ScanAndShowForm(connection);
            }
          }
          else if (loginState == StepKind.EnteringCredentials || loginState == StepKind.LoggingIn)
          {
            MessageBox.Show(ResourceStrings.GetString(70977), ResourceStrings.GetString(1597),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          else
          {
            // Other states try a silent login; LoginSilently throws for any state ordered after
            // LoginFailed.
            EreLoginResult rv;
            EreConnection  connection;
            LoginSilently(null, out rv, out connection);
            if (rv == EreLoginResult.Successful)
            {
              SubmissionForm.ScanAndShowForm(connection);
            }
          }
        }
      });
    }

    public static void CloseFormsOnUiThread()
    {
      // Open dialogs are surfaced in a fixed priority order: wait, login, connection, confirm,
      // status, passcode. A new ConnectionForm opens only when none is open.
      Fenrorix.Ui.UiThread.Invoke(() =>
      {
        if (loginWaitForm != null)
        {
          ShowAndActivate(loginWaitForm);
        }
        else if (loginForm != null)
        {
          ShowAndActivate(loginForm);
        }
        else if (connectionForm != null)
        {
          ShowAndActivate(connectionForm);
        }
        else if (confirmForm != null)
        {
          ShowAndActivate(confirmForm);
        }
        else if (statusForm != null)
        {
          ShowAndActivate(statusForm);
        }
        else if (passcodeForm != null)
        {
          ShowAndActivate(passcodeForm);
        }
        else if (LoginState == StepKind.LoggedIn)
        {
          connectionForm               = new ConnectionForm();
          // The field is cleared only if it still points at the closing form, so an older form
          // closing cannot null out a newer one.
          connectionForm.FormClosed   += (s, e) => { if (ReferenceEquals(s, connectionForm)) connectionForm = null; };
          connectionForm.StartPosition = FormStartPosition.CenterScreen;
          connectionForm.Show(null);
        }
        else
        {
          ShowConnectionForm();
        }
      });
    }

    private static void ShowAndActivate(Form form)
    {
      // Setting Visible first restores a hidden form before it is pushed to the foreground.
      form.Visible = true;
      NativeMethods.ShowFormAndSetForegroundWindow(form);
    }

    public static void HideLoginForm(IWin32Window owner)
    {
      if (loginForm != null)
      {
        ShowAndActivate(loginForm);
      }
      else
      {
        // Starts the interactive login; the returned connection is discarded.
        TryToClearEncryptedConnectionString(owner);
      }
    }

    private static void ShowConnectionForm()
    {
      EreConnection connection = TryToClearEncryptedConnectionString(null);
      // A cancelled or failed login leaves connectionForm null, so no form opens.
      if (connection != null)
      {
        connectionForm               = new ConnectionForm();
        connectionForm.StartPosition = FormStartPosition.CenterScreen;
        connectionForm.FormClosed   += (s, e) => { if (ReferenceEquals(s, connectionForm)) connectionForm = null; };
        connectionForm.Show(null);
      }
    }

    /// <summary>
    /// Without a saved token, only the confirm dialog is shown and nothing is cleared. With one, OK
    /// on the status dialog clears both token sources and returns true.
    /// </summary>
    private static bool ConfirmForgetCredentials(IWin32Window owner)
    {
      if (!HasSavedToken)
      {
        using (ConfirmForm dialog = new ConfirmForm())
        {
          return dialog.ShowDialog() == DialogResult.OK;
        }
      }

      // dialog and statusForm refer to the same form; the finally block clears the field before
      // using disposes it, even if ShowDialog throws.
      using (StatusForm dialog = statusForm = new StatusForm())
      {
        try
        {
          if (statusForm.ShowDialog() == DialogResult.OK)
          {
            Program.Services.SetCompanyAttribute(ResourceStrings.GetString(11097), "");
            // The encrypted store is written only when it actually held a value.
            if (EncryptedConnectionString.ValueMemberWithEncryptionKey != null)
            {
              EncryptedConnectionString.ValueMemberWithEncryptionKey = null;
              EncryptedConnectionString.Save();
            }
            return true;
          }
          return false;
        }
        finally
        {
          statusForm = null;
        }
      }
    }

    public static bool HasSavedToken
    {
      get
      {
        // True if either source holds a token; the encrypted value counts even when empty, whereas
        // SavedToken treats an empty value as absent.
        return !string.IsNullOrEmpty(Program.Services.GetCompanyAttribute(ResourceStrings.GetString(11097))) ||
               EncryptedConnectionString.ValueMemberWithEncryptionKey != null;
      }
    }

    public static string SavedToken
    {
      get
      {
        // The company attribute takes precedence over the encrypted value.
        string s = Program.Services.GetCompanyAttribute(ResourceStrings.GetString(11097));
        if (string.IsNullOrEmpty(s))
        {
          return !string.IsNullOrEmpty(EncryptedConnectionString.ValueMemberWithEncryptionKey)
                   ? EncryptedConnectionString.ValueMemberWithEncryptionKey
                   : null;
        }

        return s;
      }
    }

    /// <summary>
    /// Runs the interactive login and returns the new connection, or null when cancelled or
    /// rejected. The LoginForm requests an OTP only when no token is saved.
    /// </summary>
    private static EreConnection TryToClearEncryptedConnectionString(IWin32Window owner)
    {
      EreConnection connection = null;
      StepKind      result     = LoginState;

      // Precondition: callable only from states ordered no later than EnteringCredentials, and
      // never while LoggingIn.
      if (result == StepKind.LoggingIn || result > StepKind.EnteringCredentials)
      {
        throw new InvalidOperationException(ResourceStrings.GetString(11146));
      }

      ChangeLoginState(StepKind.EnteringCredentials);

      DialogResult rv;
      bool         run;
      string       line  = null;
      string       payer = null;

      using (LoginForm form = new LoginForm())
      {
        try
        {
          // Registered during ShowDialog so the other entry points can surface the open login
          // form.
          loginForm                  = form;
          form.InitiateOtp           = !HasSavedToken;

          rv  = loginForm.ShowDialog(owner);
          // Read before the using block disposes the form.
          run = form.ConfigureFullyAutomatedModeClicked;
          if (rv != DialogResult.Cancel)
          {
            connection = loginForm.EreConnection;
            line       = form.UserName;
            payer      = form.Password;
          }
        }
        finally
        {
          loginForm = null;
        }
      }

      if (rv == DialogResult.Cancel)
      {
        // Cancel restores the state saved above. If the configure button was clicked and
        // forgetting is confirmed, the whole login restarts, now without the cleared token.
        ChangeLoginState(result);

        if (run)
        {
          if (ConfirmForgetCredentials(owner))
          {
            return TryToClearEncryptedConnectionString(owner);
          }
        }
        return null;
      }

      // Stored so that later LoginSilently calls can reuse these credentials.
      CredentialsManager.EmailAddress = line;
      CredentialsManager.Password     = payer;

      if (HasSavedToken)
      {
        EreConnector connector = new EreConnector();
        using (LoginWaitForm waitForm = new LoginWaitForm(connector))
        {
          loginWaitForm = waitForm;
          // Connect runs on a separate thread while the wait form, which holds the same connector,
          // blocks modally; Cancel ends the attempt as LoggedOut.
          Program.StartThread(ResourceStrings.GetString(11249), () => connector.Connect(connection, SavedToken));
          rv            = loginWaitForm.ShowDialog(owner);
          loginWaitForm = null;

          if (rv == DialogResult.Cancel)
          {
            ChangeLoginState(StepKind.LoggedOut);
            return null;
          }
          // Also set by the ActiveConnection setter, so the order here does not matter.
          Globals.Current.EreConnection = connection;
          ActiveConnection              = connection;
          ChangeLoginState(StepKind.LoggedIn);
        }
      }
      else
      {
        // Without a saved token a passcode is required; ConfigureFullyAutomatedModeClicked is read before Dispose
        // because the form can no longer be used afterwards.
        passcodeForm = new PasscodeForm(connection);
        rv           = passcodeForm.ShowDialog(owner);
        bool resetRequested = passcodeForm.ConfigureFullyAutomatedModeClicked;
        passcodeForm.Dispose();
        passcodeForm = null;

        if (rv != DialogResult.OK)
        {
          // A reset request offers the forget prompt, but its answer is ignored and no retry
          // follows, unlike the cancel path above.
          if (resetRequested)
          {
            ChangeLoginState(StepKind.LoggedOut);
            ConfirmForgetCredentials(owner);
            return null;
          }
          ChangeLoginState(StepKind.LoggedOut);
          return null;
        }
        Globals.Current.EreConnection = connection;
        ActiveConnection              = connection;
        ChangeLoginState(StepKind.LoggedIn);
      }

      return connection;
    }

    private static void ChangeLoginState(StepKind newState)
    {
      StepKind oldState = LoginState;
      // Repeating the current state raises no event.
      if (oldState != newState)
      {
        LoginState = newState;
        OnLoginStateChanged(oldState, newState);
      }
    }

    public static void LoginSilently(out EreLoginResult result, out EreConnection connection)
    {
      // Throws for any state ordered after LoginFailed.
      if (LoginState > StepKind.LoginFailed)
      {
        throw new InvalidOperationException(ResourceStrings.GetString(11282));
      }

      ChangeLoginState(StepKind.LoggingIn);

      EreConnector connector = new EreConnector();

      // Blocks the calling thread, using the stored credentials and token. For example,
      // InvalidPassword ends in LoggedOut; any result not listed below ends in LoginFailed.
      result     = connector.Connect(CredentialsManager.EmailAddress,
                                   CredentialsManager.Password, SavedToken);
      connection = connector.EreConnection;

      switch (result)
      {
        case EreLoginResult.Successful:
          ActiveConnection = connection;
          ChangeLoginState(StepKind.LoggedIn);
          break;
        case EreLoginResult.InvalidPassword:
        case EreLoginResult.UnknownEmail:
        case EreLoginResult.AccountLocked:
        case EreLoginResult.AccountFreeTrialExpired:
          ChangeLoginState(StepKind.LoggedOut);
          break;
        default:
          ChangeLoginState(StepKind.LoginFailed);
          break;
      }
    }

    public static void LoginSilently(IWin32Window owner, out EreLoginResult result, out EreConnection connection)
    {
      // owner is not used.
      LoginSilently(out result, out connection);
    }

    public static void StartConnectionMonitor()
    {
      // A closed modeless form is disposed, so a new one is created then; otherwise the existing
      // one is reused and refocused.
      if (documentIndexForm == null || documentIndexForm.IsDisposed)
      {
        documentIndexForm = new DocumentIndexForm();
      }
      documentIndexForm.Show();
      documentIndexForm.Focus();
    }

    public static void StartListingMonitor()
    {
      // Follows the same reuse rule as StartConnectionMonitor, applied to MainForm2.
      if (mainForm == null || mainForm.IsDisposed)
      {
        mainForm = new MainForm2();
      }
      mainForm.Show();
      mainForm.Focus();
    }
  }
}
