/*
 * Runs one cookie-sharing web session through a fixed order of steps. Login posts credentials and
 * records the home and document-list links. InitiateOTPValidation finds the code form, and
 * SubmitOneTimePassword posts the code and reaches Authenticated, which GetClaimantDocumentList,
 * InitiateDownload and GetDownloads require. Most steps check LoginState first and throw when
 * called out of order, and most network steps retry a connect failure by recursing with a count
 * that starts at three. lock(this) guards the state and is also the monitor that the keep-alive
 * thread and WaitForTempCode sleep on. Fatal errors end in LogoutInternal.
 */
using App.Xml;
using Fenrorix.IO;
using Fenrorix.SocialSecurity;
using Fenrorix.Util;
using Fenrorix.Web;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace Fenrorix
{
    public partial class EreConnection : IDisposable
    {
        /// <summary>
        /// Values 0 and 1 each carry two names (InvalidTempCode is Unsuccessful, Success is
        /// Successful), so either name matches the same result, and Enum.ToString on such a value
        /// may print either name.
        /// </summary>
        public enum SubmitOneTimePasswordResult : int
        {
            Unsuccessful = 0,
            Successful = 1,
            AccountLocked = 2,
            InvalidTempCode = Unsuccessful,
            Success = Successful
        }

        private enum ProcessingStage
        {
            Pending,
            Running,
            Finished,
            Cancelled
        }

        private Thread workerThread;
        /// <summary>
        /// Set to true only when a code submission reaches Authenticated. LogoutInternal clears it
        /// right after raising LoggedOff, so LoggedOff fires at most once per established session.
        /// </summary>
        private bool sessionEstablished;
        /// <summary>
        /// Set by Dispose and read under lock(this) by Login, WaitForTempCode and the keep-alive
        /// loop, each of which stops or refuses work once it is true.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// While true, the keep-alive loop returns at its next check. It is written and read under
        /// lock(this), so the loop sees a change as soon as a PulseAll wakes it.
        /// </summary>
        private bool keepAliveDisabled;
        /// <summary>
        /// homeUri and documentListUri are resolved from links on the page after login. LoginImpl
        /// treats either one missing as a logout, and later steps request them directly.
        /// </summary>
        private Uri homeUri;
        private Uri documentListUri;
        /// <summary>
        /// otpFormUri and resendOtpUri are filled by InitiateOTPValidationImpl from the code-entry
        /// page. They are then used by SubmitOneTimePasswordImpl and InitiateResendOTPImpl.
        /// </summary>
        private Uri otpFormUri;
        private Uri resendOtpUri;
        /// <summary>
        /// Written on code submission and rewritten by the keep-alive loop before each wait; the
        /// loop waits until the earlier of this value and the session end.
        /// </summary>
        private DateTime nextKeepAlive;
        private DateTime lastActivity;
        private Thread keepAliveThread;
        /// <summary>
        /// Starts at zero and is raised and lowered by AddReference and RemoveReference; see
        /// RemoveReference for when it disposes.
        /// </summary>
        private int referenceCount;
        private string loggedInEreUserName;
        private EreLoginState loginState;
        private bool isExpired;
        /// <summary>
        /// Shared by every FenrorixWebConnection that GetConnection creates. Cookies set by the
        /// login responses therefore go out with all later requests, including downloads and
        /// keep-alive pings.
        /// </summary>
        public CookieContainer cookies = new CookieContainer();

        public EreConnection()
        {
            // The setter is used directly, so no LoginStateChange event is raised for the starting
            // LoggedOff state.
            this.LoginState = EreLoginState.LoggedOff;
            // Sets keepAliveDisabled while there is no thread yet, so nothing is joined;
            // EnableKeepAlive clears the flag again before starting its thread.
            DisableKeepAlive();
        }

        public string LoggedInEreUserName
        {
            get
            {
                return loggedInEreUserName;
            }
            private set
            {
                loggedInEreUserName = value;
            }
        }

        public EreLoginState LoginState
        {
            get
            {
                return loginState;
            }
            private set
            {
                loginState = value;
            }
        }

        public bool IsExpired
        {
            get
            {
                return isExpired;
            }
            private set
            {
                isExpired = value;
            }
        }

        public void AddReference()
        {
            referenceCount++;
        }

        public void RemoveReference()
        {
            // Only the decrement that lands exactly on zero disposes. Example: two AddReference
            // calls give 2; the first RemoveReference leaves 1, and the second reaches 0 and calls
            // Dispose.
            if (--referenceCount == 0)
            {
                Dispose();
            }
        }

        public void EnableKeepAlive()
        {
            // A thread is created only while keepAliveThread is null; once the field is set,
            // further calls start nothing.
            if (keepAliveThread == null)
            {
                // The flag is cleared under the same lock the loop reads it under, and before the
                // thread starts, so the new loop does not exit at its first check.
                lock (this)
                {
                    keepAliveDisabled = false;
                }
                keepAliveThread = new Thread(new ParameterizedThreadStart(KeepAlive));
                keepAliveThread.Name = PropertyNameTable.GetString(6203);
                // As a background thread it does not keep the process running if it is still
                // waiting when the application exits.
                keepAliveThread.IsBackground = true;
                keepAliveThread.Start();
            }
        }

        public void DisableKeepAlive()
        {
            lock (this)
            {
                // PulseAll wakes the keep-alive loop from either of its waits so it rechecks the
                // flag and returns. It also wakes any WaitForTempCode caller.
                keepAliveDisabled = true;
                Monitor.PulseAll(this);
            }
            // Join runs after the lock is released. The keep-alive thread has to reacquire the
            // monitor to see the flag and leave, so joining while holding the lock would never
            // return.
            if (keepAliveThread != null)
            {
                keepAliveThread.Join();
            }
        }

        public void Dispose()
        {
            lock (this)
            {
                // Same pattern as DisableKeepAlive: the flag is set and pulsed under the lock,
                // then the thread is joined outside it. From here on Login returns Expired, and
                // WaitForTempCode stops waiting.
                disposed = true;
                Monitor.PulseAll(this);
            }
            if (keepAliveThread != null)
            {
                keepAliveThread.Join();
            }
        }

        public event EventHandler<LoginStateChangeEventArgs> LoginStateChange;

        private void OnLoginStateChange(LoginStateChangeEventArgs args)
        {
            // The handler call is wrapped in a delegate handed to Util.StartThread together with a
            // thread name from PropertyNameTable. The event field is read when that delegate runs,
            // not when OnLoginStateChange is called.
            Fenrorix.Util.Util.StartThread(PropertyNameTable.GetString(6244), delegate
            {
                if (LoginStateChange != null)
                {
                    LoginStateChange(this, args);
                }
            });
        }

        public event EventHandler<EventArgs> Expired;

        private void OnExpired(EventArgs args)
        {
            // Reached only through MarkExpired, which raises Expired just once while IsExpired
            // stays true.
            Fenrorix.Util.Util.StartThread(PropertyNameTable.GetString(6309), delegate
            {
                if (Expired != null)
                {
                    Expired(this, args);
                }
            });
        }

        public event EventHandler<LoggedOffEventArgs> LoggedOff;

        private void OnLoggedOff(LoggedOffEventArgs args)
        {
            // LogoutInternal is the only caller. It passes the cause it was given, which is null
            // for a plain Logout.
            Fenrorix.Util.Util.StartThread(PropertyNameTable.GetString(6244), delegate
            {
                if (LoggedOff != null)
                {
                    LoggedOff(this, args);
                }
            });
        }

        public string GetAgreementHtml()
        {
            try
            {
                Common.Logger.WriteLine(PropertyNameTable.GetString(6356));
                // Fetches a fixed page and takes the first element that matches a
                // PropertyNameTable path. When nothing matches, indexing the empty list throws,
                // and the catch below replaces that exception.
                XmlElement xmlElement = GetConnection(PropertyNameTable.GetString(6453)).GetXhtmlResponse().SelectElements(PropertyNameTable.GetString(6556))[0];
                // The element's inner markup is wrapped between two fixed strings; the element's
                // own tag is dropped because InnerXml excludes it.
                return string.Concat(PropertyNameTable.GetString(6573), xmlElement.InnerXml, PropertyNameTable.GetString(6636));
            }
            catch (Exception ex)
            {
                // The original exception is only logged; callers receive a new Exception with a
                // fixed message and no inner exception.
                Common.Logger.Write(ex, false);
                throw new Exception(PropertyNameTable.GetString(6665));
            }
        }

        private void SetLoginState(EreLoginState newState)
        {
            // Only a real change raises LoginStateChange, so setting the current state again is
            // silent. Many methods assign LoginState directly instead and raise the event
            // themselves or not at all.
            EreLoginState previousState = LoginState;
            if (previousState != newState)
            {
                this.LoginState = newState;
                LoginStateChangeEventArgs loginStateChangeEventArgs = new LoginStateChangeEventArgs();
                loginStateChangeEventArgs.LoginState = newState;
                loginStateChangeEventArgs.PreviousLoginState = previousState;
                OnLoginStateChange(loginStateChangeEventArgs);
            }
        }

        private void MarkExpired()
        {
            // IsExpired acts as a one-shot latch: the first call sets it and raises Expired, and
            // later calls do nothing.
            bool expired = this.IsExpired;
            if (!expired)
            {
                this.IsExpired = true;
                OnExpired(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns an EreLoginResult for each outcome. It throws InvalidOperationException when
        /// called out of order, and LoginImpl turns its own failures into result values.
        /// </summary>
        public EreLoginResult Login(string username, string password, Fenrorix.Util.Callback<string> statusCallback)
        {
            Common.Logger.WriteLine(PropertyNameTable.GetString(6738));
            // The disposed check and the LoggedOff check happen under one lock, so two threads
            // cannot both move the same connection into Authenticating.
            lock (this)
            {
                if (this.disposed)
                {
                    // A disposed connection reports Expired without changing state or throwing.
                    return EreLoginResult.Expired;
                }
                if (this.LoginState != EreLoginState.LoggedOff)
                {
                    Common.Logger.WriteLine(PropertyNameTable.GetString(6765));
                    // Calling Login in any state other than LoggedOff, including partway through a
                    // login, is a usage error.
                    throw new InvalidOperationException();
                }
                SetLoginState(EreLoginState.Authenticating);
            }
            // The HTTP work runs outside the lock with three attempts. The last argument starts as
            // null and is passed along unchanged on retries.
            return LoginImpl(username, password, statusCallback, 3, null);
        }

        private EreLoginResult LoginImpl(string username, string password, Fenrorix.Util.Callback<string> statusCallback, int attemptsRemaining, XmlDocument lastResponse)
        {
            Common.Logger.WriteLine(PropertyNameTable.GetString(6808), attemptsRemaining);
            // Declared outside the try so the catch can log whichever page was received last.
            XmlDocument xmlDocument = null;
            try
            {
                // First request: posts the credential form to a fixed address with one extra
                // header and four fields.
                FenrorixWebConnection webConnection = GetConnection(PropertyNameTable.GetString(6895));
                webConnection.Headers.Add(string.Concat(PropertyNameTable.GetString(6992), PropertyNameTable.GetString(7005), PropertyNameTable.GetString(4610), PropertyNameTable.GetString(7018)));
                List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
                fields.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(7047), PropertyNameTable.GetString(7072)));
                fields.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(7085), username));
                // The password is trimmed, then cut to a substring whose start and length come
                // from IntConstants, before it is sent.
                fields.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(7098), StringSubstringWithLength.Invoke(StringTrim.Invoke(password), IntConstants.GetInt32(1144), IntConstants.GetInt32(1148))));
                fields.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(7115), PropertyNameTable.GetString(7128)));
                SetFormData(webConnection, fields);
                webConnection.ContentType = PropertyNameTable.GetString(7133);
                xmlDocument = webConnection.GetXhtmlResponse();
                XmlElement messageElement = (XmlElement)xmlDocument.SelectSingleNode(PropertyNameTable.GetString(7200));
                // Responses are checked in order. A message element whose lowercased text matches
                // a fixed string means logged out; two marker elements then mean bad credentials
                // and too many failed attempts. Each of these returns with LoggedOff and does not
                // throw.
                if (messageElement != null && messageElement.InnerText.ToLower() == PropertyNameTable.GetString(7233))
                {
                    Common.Logger.WriteLine(PropertyNameTable.GetString(7284));
                    SetLoginState(EreLoginState.LoggedOff);
                    return EreLoginResult.LoggedOut;
                }
                if (xmlDocument.SelectSingleNode(PropertyNameTable.GetString(7371)) != null)
                {
                    Common.Logger.WriteLine(PropertyNameTable.GetString(7390));
                    SetLoginState(EreLoginState.LoggedOff);
                    return EreLoginResult.InvalidCredentials;
                }
                if (xmlDocument.SelectSingleNode(PropertyNameTable.GetString(7520)) != null)
                {
                    Common.Logger.WriteLine(PropertyNameTable.GetString(7565));
                    SetLoginState(EreLoginState.LoggedOff);
                    return EreLoginResult.TooManyFailedLogins;
                }
                // Without the follow-up form the page is unexpected. The exception thrown below is
                // caught by this method's own catch, which logs the page and returns Unknown, so
                // it never reaches the caller of Login.
                XmlElement formElement = (XmlElement)xmlDocument.SelectSingleNode(PropertyNameTable.GetString(7666));
                if (formElement == null)
                {
                    Common.Logger.WriteLine(PropertyNameTable.GetString(7687));
                    Exception ex = new Exception(PropertyNameTable.GetString(7804));
                    Common.Logger.WriteBlock(xmlDocument.OuterXml, "", PropertyNameTable.GetString(7883));
                    // LogoutInternal already ends in LoggedOff, so the catch's
                    // SetLoginState(LoggedOff) becomes a no-op.
                    LogoutInternal(ex);
                    throw ex;
                }
                // Second request: the form's action, which may be relative, is resolved against
                // the address the first response actually came from.
                Uri uri = new Uri(webConnection.ResponseUri, formElement.GetAttribute(PropertyNameTable.GetString(7896)));
                webConnection = GetConnection(uri);
                fields = new List<KeyValuePair<string, string>>();
                fields.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(7909), PropertyNameTable.GetString(7926)));
                fields.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(7945), PropertyNameTable.GetString(7966)));
                webConnection.ContentType = PropertyNameTable.GetString(7133);
                SetFormData(webConnection, fields);
                xmlDocument = webConnection.GetXhtmlResponse();
                // Navigation links on the resulting page are matched by exact text: one supplies
                // homeUri and another documentListUri, both resolved against this response's
                // address. If the containing element is absent, the cast yields null, the call on
                // it throws, and the catch returns Unknown.
                foreach (XmlElement linkElement in ((XmlElement)xmlDocument.SelectSingleNode(PropertyNameTable.GetString(7969))).SelectElements(PropertyNameTable.GetString(7990)))
                {
                    if (linkElement.InnerText == PropertyNameTable.GetString(7993))
                    {
                        homeUri = new Uri(webConnection.ResponseUri, linkElement.GetAttribute(PropertyNameTable.GetString(8020)));
                    }
                    else if (linkElement.InnerText == PropertyNameTable.GetString(8029))
                    {
                        documentListUri = new Uri(webConnection.ResponseUri, linkElement.GetAttribute(PropertyNameTable.GetString(8020)));
                    }
                }
                // Later steps need both links, so the page is treated as a logout if either one is
                // missing.
                if (homeUri == null || documentListUri == null)
                {
                    Common.Logger.WriteLine(PropertyNameTable.GetString(7284));
                    Common.Logger.WriteBlock(xmlDocument.OuterXml, "", PropertyNameTable.GetString(7883));
                    SetLoginState(EreLoginState.LoggedOff);
                    return EreLoginResult.LoggedOut;
                }
                Common.Logger.WriteLine(PropertyNameTable.GetString(8100));
                // Assigned directly, so listeners get no LoginStateChange for this step and last
                // saw Authenticating. InitiateOTPValidation requires exactly this state.
                this.LoginState = EreLoginState.LoggingIn;
                this.LoggedInEreUserName = username;
                return EreLoginResult.Successful;
            }
            catch (Exception ex)
            {
                // Only WebExceptionStatus.ConnectFailure is retried; timeouts and HTTP errors take
                // the Unknown path below.
                bool connectFailure = this.IsConnectFailure(ex);
                if (connectFailure)
                {
                    Common.Logger.Write(ex, false);
                    Common.Logger.WriteLine(PropertyNameTable.GetString(8157));
                    // With three attempts, the first failure leaves 2 and retries, the second
                    // leaves 1 and retries, and the third reaches 0 and returns Unknown. The login
                    // sequence therefore runs at most three times.
                    if ((attemptsRemaining -= 1) <= 0)
                    {
                        SetLoginState(EreLoginState.LoggedOff);
                        return EreLoginResult.Unknown;
                    }
                    if (statusCallback != null)
                    {
                        // The message receives the remaining count and one of two
                        // PropertyNameTable strings, chosen by whether exactly one attempt is
                        // left.
                        statusCallback(string.Format(PropertyNameTable.GetString(8222), attemptsRemaining, (attemptsRemaining == 1) ? PropertyNameTable.GetString(8356) : PropertyNameTable.GetString(8339)));
                    }
                    // The retry starts again from the first request, and the state stays
                    // Authenticating.
                    return LoginImpl(username, password, statusCallback, attemptsRemaining, lastResponse);
                }
                if (xmlDocument != null)
                {
                    Common.Logger.WriteBlock(xmlDocument.OuterXml, "", PropertyNameTable.GetString(7883));
                }
                // Any other failure ends the attempt in LoggedOff and reports Unknown instead of
                // throwing.
                SetLoginState(EreLoginState.LoggedOff);
                return EreLoginResult.Unknown;
            }
        }

        public bool InitiateOTPValidation(Fenrorix.Util.Callback<string> statusCallback)
        {
            return InitiateOTPValidationImpl(statusCallback, 3);
        }

        private bool InitiateOTPValidationImpl(Fenrorix.Util.Callback<string> statusCallback, int attemptsRemaining = 3)
        {
            // Valid only right after a successful Login has left the state at LoggingIn.
            if (this.LoginState != EreLoginState.LoggingIn)
            {
                Common.Logger.WriteLine(PropertyNameTable.GetString(8371));
                throw new InvalidOperationException();
            }
            XmlDocument xmlDocument = null;
            try
            {
                // The state and its event are set by hand, with PreviousLoginState fixed at
                // LoggingIn.
                this.LoginState = EreLoginState.RequestingOTP;
                LoginStateChangeEventArgs requestingArgs = new LoginStateChangeEventArgs();
                requestingArgs.LoginState = this.LoginState;
                requestingArgs.PreviousLoginState = EreLoginState.LoggingIn;
                OnLoginStateChange(requestingArgs);
                FenrorixWebConnection webConnection = GetConnection(homeUri);
                xmlDocument = webConnection.GetXhtmlResponse();
                // If the response came from an address containing a fixed PropertyNameTable
                // string, the session is treated as timed out. The catch below then logs off and
                // rethrows.
                if (webConnection.ResponseUri.AbsoluteUri.Contains(PropertyNameTable.GetString(8446)))
                {
                    throw new EreTimedOutException();
                }
                lock (this)
                {
                    // This path locates the code-entry form. The same path is used later to tell
                    // whether a response still shows that form.
                    XmlElement formElement = (XmlElement)xmlDocument.SelectSingleNode(PropertyNameTable.GetString(8461));
                    if (formElement == null)
                    {
                        Common.Logger.WriteLine(PropertyNameTable.GetString(8476));
                        Exception ex = new Exception(PropertyNameTable.GetString(8551));
                        LogoutInternal(ex);
                        throw ex;
                    }
                    this.otpFormUri = new Uri(webConnection.ResponseUri, formElement.GetAttribute(PropertyNameTable.GetString(7896)));
                    // Only links inside the form are searched, and the first one with the matching
                    // text is used.
                    foreach (XmlElement linkElement in formElement.SelectElements(PropertyNameTable.GetString(7990)))
                    {
                        if (linkElement.InnerText == PropertyNameTable.GetString(8618))
                        {
                            resendOtpUri = new Uri(webConnection.ResponseUri, linkElement.GetAttribute(PropertyNameTable.GetString(8020)));
                            break;
                        }
                    }
                    // Without a resend link the page is rejected. The throw reaches this method's
                    // catch, where the second LogoutInternal returns at once because the state is
                    // already LoggedOff, and the exception is rethrown to the caller.
                    if (resendOtpUri == null)
                    {
                        Common.Logger.WriteLine(PropertyNameTable.GetString(8665));
                        Exception ex = new Exception(PropertyNameTable.GetString(8756));
                        Common.Logger.WriteBlock(xmlDocument.OuterXml, "", PropertyNameTable.GetString(7883));
                        LogoutInternal(ex);
                        throw ex;
                    }
                }
                lock (this)
                {
                    Common.Logger.WriteLine(PropertyNameTable.GetString(8100));
                    EreLoginState previousState = this.LoginState;
                    // On success the state moves to ValidatingOTP, which SubmitOneTimePassword,
                    // InitiateResendOTP and WaitForTempCode all depend on.
                    this.LoginState = EreLoginState.ValidatingOTP;
                    LoginStateChangeEventArgs validatingArgs = new LoginStateChangeEventArgs();
                    validatingArgs.LoginState = this.LoginState;
                    validatingArgs.PreviousLoginState = previousState;
                    OnLoginStateChange(validatingArgs);
                    return true;
                }
            }
            catch (ObjectDisposedException)
            {
                // Disposal is logged and leads to the false return below, without logging off;
                // LoginState is left as it was.
                Common.Logger.WriteLine(PropertyNameTable.GetString(8837));
            }
            catch (Exception ex)
            {
                bool connectFailure = this.IsConnectFailure(ex);
                if (connectFailure)
                {
                    Common.Logger.Write(ex, false);
                    Common.Logger.WriteLine(PropertyNameTable.GetString(8157));
                    // At most three attempts, as in LoginImpl; on the last failure the session is
                    // logged off and the WebException is rethrown.
                    if ((attemptsRemaining -= 1) <= 0)
                    {
                        LogoutInternal(ex);
                        throw;
                    }
                    if (statusCallback != null)
                    {
                        statusCallback(string.Format(PropertyNameTable.GetString(8222), attemptsRemaining, (attemptsRemaining == 1) ? PropertyNameTable.GetString(8356) : PropertyNameTable.GetString(8339)));
                    }
                    // Reset to LoggingIn without an event so the recursive call passes its state
                    // check.
                    this.LoginState = EreLoginState.LoggingIn;
                    return InitiateOTPValidationImpl(statusCallback, attemptsRemaining);
                }
                Common.Logger.Write(ex, false);
                if (xmlDocument != null)
                {
                    Common.Logger.WriteBlock(xmlDocument.OuterXml, "", PropertyNameTable.GetString(7883));
                }
                LogoutInternal(ex);
                throw;
            }
            // Reached only through the ObjectDisposedException handler.
            return false;
        }

        public bool InitiateResendOTP(Fenrorix.Util.Callback<string> statusCallback)
        {
            return InitiateResendOTPImpl(statusCallback, 3);
        }

        public bool InitiateResendOTPImpl(Fenrorix.Util.Callback<string> statusCallback, int attemptsRemaining = 3)
        {
            // Needs ValidatingOTP and leaves it unchanged on success, so a connect-failure retry
            // needs no state reset.
            if (this.LoginState != EreLoginState.ValidatingOTP)
            {
                Common.Logger.WriteLine(PropertyNameTable.GetString(8908));
                throw new InvalidOperationException();
            }
            XmlDocument xmlDocument = null;
            try
            {
                FenrorixWebConnection webConnection = GetConnection(resendOtpUri);
                xmlDocument = webConnection.GetXhtmlResponse();
                if (webConnection.ResponseUri.AbsoluteUri.Contains(PropertyNameTable.GetString(8446)))
                {
                    throw new EreTimedOutException();
                }
                lock (this)
                {
                    // The resend response must show the code form again. If it does not, the
                    // session is logged off, and the exception is rethrown after this method's
                    // catch logs the page.
                    if (xmlDocument.SelectSingleNode(PropertyNameTable.GetString(8461)) == null)
                    {
                        Common.Logger.WriteLine(PropertyNameTable.GetString(8476));
                        Exception ex = new Exception(PropertyNameTable.GetString(8551));
                        Common.Logger.WriteBlock(xmlDocument.OuterXml, "", PropertyNameTable.GetString(7883));
                        LogoutInternal(ex);
                        throw ex;
                    }
                }
                return true;
            }
            catch (ObjectDisposedException)
            {
                Common.Logger.WriteLine(PropertyNameTable.GetString(8837));
                // Unlike the other catch paths here, disposal is reported as false without logging
                // off.
                return false;
            }
            catch (Exception ex)
            {
                bool connectFailure = this.IsConnectFailure(ex);
                if (connectFailure)
                {
                    Common.Logger.Write(ex, false);
                    Common.Logger.WriteLine(PropertyNameTable.GetString(8157));
                    if ((attemptsRemaining -= 1) <= 0)
                    {
                        LogoutInternal(ex);
                        throw;
                    }
                    if (statusCallback != null)
                    {
                        statusCallback(string.Format(PropertyNameTable.GetString(8222), attemptsRemaining, (attemptsRemaining == 1) ? PropertyNameTable.GetString(8356) : PropertyNameTable.GetString(8339)));
                    }
                    return InitiateResendOTPImpl(statusCallback, attemptsRemaining);
                }
                Common.Logger.Write(ex, false);
                if (xmlDocument != null)
                {
                    Common.Logger.WriteBlock(xmlDocument.OuterXml, "", PropertyNameTable.GetString(7883));
                }
                LogoutInternal(ex);
                throw;
            }
        }

        public EreConnection.SubmitOneTimePasswordResult SubmitOneTimePassword(string tempCode, Fenrorix.Util.Callback<string> statusCallback)
        {
            Common.Logger.WriteLine(PropertyNameTable.GetString(8983));
            lock (this)
            {
                // The check and the move to SubmittingOTP happen under one lock, so a second
                // concurrent submit fails the check.
                if (this.LoginState != EreLoginState.ValidatingOTP)
                {
                    Common.Logger.WriteLine(PropertyNameTable.GetString(9044));
                    throw new InvalidOperationException();
                }
                this.LoginState = EreLoginState.SubmittingOTP;
                LoginStateChangeEventArgs loginStateChangeEventArgs = new LoginStateChangeEventArgs();
                loginStateChangeEventArgs.LoginState = this.LoginState;
                loginStateChangeEventArgs.PreviousLoginState = EreLoginState.ValidatingOTP;
                OnLoginStateChange(loginStateChangeEventArgs);
            }
            return SubmitOneTimePasswordImpl(tempCode, statusCallback, 3, true);
        }

        private EreConnection.SubmitOneTimePasswordResult SubmitOneTimePasswordImpl(string tempCode, Fenrorix.Util.Callback<string> statusCallback, int attemptsRemaining = 3, bool isInitialAttempt = true)
        {
            Common.Logger.WriteLine(PropertyNameTable.GetString(9129), attemptsRemaining);
            Common.Logger.WriteLine(PropertyNameTable.GetString(9129), attemptsRemaining);
            XmlDocument xmlDocument = null;
            try
            {
                List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
                fields.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(7047), PropertyNameTable.GetString(7072)));
                // The first field pair is the same one LoginImpl sends first; the second carries
                // the code exactly as given, without trimming.
                fields.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(9248), tempCode));
                FenrorixWebConnection webConnection = GetConnection(this.otpFormUri);
                webConnection.ContentType = PropertyNameTable.GetString(7133);
                SetFormData(webConnection, fields);
                Common.Logger.WriteLine(PropertyNameTable.GetString(9255));
                xmlDocument = webConnection.GetXhtmlResponse();
                if (webConnection.ResponseUri.AbsoluteUri.Contains(PropertyNameTable.GetString(8446)))
                {
                    throw new EreTimedOutException();
                }
                // The code counts as accepted when the response no longer contains the code-entry
                // form.
                bool codeAccepted = xmlDocument.SelectSingleNode(PropertyNameTable.GetString(8461)) == null;
                lock (this)
                {
                    EreLoginState previousState = this.LoginState;
                    if (!codeAccepted)
                    {
                        Common.Logger.WriteLine(PropertyNameTable.GetString(9342));
                        // A rejected code returns the state to ValidatingOTP without an event, so
                        // the caller can submit again or ask for a resend.
                        this.LoginState = EreLoginState.ValidatingOTP;
                        return EreConnection.SubmitOneTimePasswordResult.Unsuccessful;
                    }
                    // An accepted code must lead to a page holding the content element that
                    // GetDownloads later reads. Otherwise the session is logged off and the
                    // exception is rethrown through the catch below.
                    if (xmlDocument.SelectSingleNode(PropertyNameTable.GetString(9419)) == null)
                    {
                        Common.Logger.WriteLine(PropertyNameTable.GetString(9432));
                        Exception ex = new Exception(PropertyNameTable.GetString(9529));
                        LogoutInternal(ex);
                        throw ex;
                    }
                    Common.Logger.WriteLine(PropertyNameTable.GetString(9588));
                    this.nextKeepAlive = DateTime.Now.AddMinutes(15);
                    lock (this)
                    {
                        // The only place in this file that sets Authenticated. PulseAll wakes the
                        // keep-alive loop waiting for this state and any WaitForTempCode caller,
                        // whose loop ends because the state has left ValidatingOTP.
                        this.LoginState = EreLoginState.Authenticated;
                        this.sessionEstablished = true;
                        Monitor.PulseAll(this);
                    }
                    LoginStateChangeEventArgs loginStateChangeEventArgs = new LoginStateChangeEventArgs();
                    loginStateChangeEventArgs.LoginState = this.LoginState;
                    loginStateChangeEventArgs.PreviousLoginState = previousState;
                    OnLoginStateChange(loginStateChangeEventArgs);
                    return EreConnection.SubmitOneTimePasswordResult.Successful;
                }
            }
            catch (Exception ex)
            {
                // An HTTP 403 on the submission counts as a rejected code, the same as the form
                // reappearing, and is checked before the connect-failure test.
                bool forbidden = ex is WebException && ((WebException)ex).Response is HttpWebResponse && (int)((HttpWebResponse)((WebException)ex).Response).StatusCode == 403;
                if (forbidden)
                {
                    this.LoginState = EreLoginState.ValidatingOTP;
                    return EreConnection.SubmitOneTimePasswordResult.Unsuccessful;
                }
                bool connectFailure = this.IsConnectFailure(ex);
                if (connectFailure)
                {
                    Common.Logger.WriteLine(PropertyNameTable.GetString(9657));
                    Common.Logger.Write(ex, false);
                    // Counts down to exactly zero: 3 leaves 2 and retries, 2 leaves 1 and retries,
                    // and 1 reaches 0, logs off and rethrows.
                    if ((attemptsRemaining -= 1) == 0)
                    {
                        Common.Logger.WriteLine(PropertyNameTable.GetString(9754));
                        LogoutInternal(ex);
                        throw;
                    }
                    if (statusCallback != null)
                    {
                        statusCallback(string.Format(PropertyNameTable.GetString(9865), attemptsRemaining, (attemptsRemaining == 1) ? PropertyNameTable.GetString(8356) : PropertyNameTable.GetString(8339)));
                    }
                    // The retry posts the same code again while the state stays SubmittingOTP.
                    return SubmitOneTimePasswordImpl(tempCode, statusCallback, attemptsRemaining, true);
                }
                if (xmlDocument != null)
                {
                    Common.Logger.WriteBlock(xmlDocument.OuterXml, "", PropertyNameTable.GetString(7883));
                }
                LogoutInternal(ex);
                throw;
            }
        }

        public List<EreDownloadSubmission> InitiateDownload(Ssn ssn, int batchSize, bool downloadExhibited, bool downloadUnexhibited, bool downloadUnexhibitedIfNoExhibited, bool downloadMultimedia)
        {
            return InitiateDownloadImpl(ssn, batchSize, downloadExhibited, downloadUnexhibited, downloadUnexhibitedIfNoExhibited, downloadMultimedia, 3);
        }

        private bool HasDownloadOption(XmlElement optionsElement)
        {
            // A page without the options element offers nothing.
            if (optionsElement == null)
            {
                return false;
            }
            foreach (XmlElement xmlElement in optionsElement.SelectElements(PropertyNameTable.GetString(10554)))
            {
                string text = xmlElement.GetAttribute(PropertyNameTable.GetString(11008));
                // The three accepted values are the keys SubmitDownloadRequest picks for
                // exhibited, unexhibited and media requests, so any one of them on offer counts.
                if (text == PropertyNameTable.GetString(11017) || text == PropertyNameTable.GetString(11056) || text == PropertyNameTable.GetString(11101))
                {
                    return true;
                }
            }
            return false;
        }

        private EreDownloadSubmission SubmitDownloadRequest(Ssn ssn, string claimantName, Uri baseUri, XmlElement formElement, XmlElement optionsElement, bool unexhibited, bool media)
        {
            // kind is used only in the log line below.
            string kind;
            if (!unexhibited)
            {
                kind = media ? PropertyNameTable.GetString(11284) : PropertyNameTable.GetString(11261);
            }
            else
            {
                kind = PropertyNameTable.GetString(11295);
            }
            Common.Logger.WriteLine(string.Format(PropertyNameTable.GetString(11152), kind));
            // The form action is resolved against the address of the page the form came from,
            // which is passed in as baseUri.
            Uri address = new Uri(baseUri, formElement.GetAttribute(PropertyNameTable.GetString(7896)));
            // A child of the form, found by the same PropertyNameTable string that names the first
            // posted field, supplies that field's value.
            string text = ((XmlElement)formElement.SelectSingleNode(PropertyNameTable.GetString(10234))).GetAttribute(PropertyNameTable.GetString(10249));
            FenrorixWebConnection webConnection = GetConnection(address);
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            fields.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(10234), text));
            // Media takes precedence over unexhibited; the same order picks the EreDownloadType
            // below.
            string key = media ? PropertyNameTable.GetString(11101) : (unexhibited ? PropertyNameTable.GetString(11056) : PropertyNameTable.GetString(11017));
            // Each option whose attribute equals the chosen key adds one field, so the request may
            // carry several values under that key, or none.
            foreach (XmlElement xmlElement in optionsElement.SelectElements(PropertyNameTable.GetString(10554)))
            {
                if (xmlElement.GetAttribute(PropertyNameTable.GetString(11008)) == key)
                {
                    fields.Add(new KeyValuePair<string, string>(key, xmlElement.GetAttribute(PropertyNameTable.GetString(10249))));
                }
            }
            if (media)
            {
                fields.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(11314), PropertyNameTable.GetString(11351)));
            }
            else
            {
                fields.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(10565), PropertyNameTable.GetString(11408)));
            }
            fields.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(11457), media ? PropertyNameTable.GetString(11554) : (unexhibited ? PropertyNameTable.GetString(11509) : PropertyNameTable.GetString(11464))));
            // Two further fields are always sent with the value 1, followed by the same trailing
            // pair used in the second login request.
            fields.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(5754), "1"));
            fields.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(11599), "1"));
            fields.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(7945), PropertyNameTable.GetString(7966)));
            webConnection.ContentType = PropertyNameTable.GetString(7133);
            SetFormData(webConnection, fields);
            XmlDocument xmlDocument = webConnection.GetXhtmlResponse();
            if (webConnection.ResponseUri.AbsoluteUri.Contains(PropertyNameTable.GetString(8446)))
            {
                throw new EreTimedOutException();
            }
            // Success is confirmed by finding a node in the response whose XPath is read from the
            // submitted form's own attribute. Without that node the page is logged and an
            // Exception is thrown for the caller to handle.
            if (xmlDocument.SelectSingleNode(formElement.GetAttribute(PropertyNameTable.GetString(11008))) == null)
            {
                Common.Logger.WriteLine(PropertyNameTable.GetString(11620));
                Common.Logger.WriteBlock(xmlDocument.OuterXml, "", PropertyNameTable.GetString(7883));
                throw new Exception(PropertyNameTable.GetString(11620));
            }
            EreDownloadType type;
            if (media)
            {
                type = EreDownloadType.Media;
            }
            else if (unexhibited)
            {
                type = EreDownloadType.Unexhibited;
            }
            else
            {
                type = EreDownloadType.Exhibited;
            }
            // The returned entry always has Successful set, because a failed request throws
            // instead of returning an unsuccessful entry.
            return new EreDownloadSubmission
            {
                Ssn = ssn,
                ClaimantName = claimantName,
                Type = type,
                Successful = true,
                Media = media
            };
        }

        public void GetClaimantDocumentList(Ssn ssn, out SSDocumentIndex caseDocumentIndex, out SSDocumentIndex exhibitIndex)
        {
            // Runs the worker with three connect attempts; both out values are null when nothing
            // usable is found.
            GetClaimantDocumentListImpl(ssn, 3, out caseDocumentIndex, out exhibitIndex);
        }

        private void GetClaimantDocumentListImpl(Ssn ssn, int attemptsRemaining, out SSDocumentIndex caseDocumentIndex, out SSDocumentIndex exhibitIndex)
        {
            // Both outputs start as null, so every early return leaves them assigned.
            caseDocumentIndex = exhibitIndex = null;
            Common.Logger.WriteLine(PropertyNameTable.GetString(11770));
            if (this.LoginState != EreLoginState.Authenticated)
            {
                Common.Logger.WriteLine(PropertyNameTable.GetString(11835));
                throw new InvalidOperationException();
            }
            XmlDocument xmlDocument = null;
            try
            {
                // A pause whose length Interpolate computes from three IntConstants values comes
                // before the first request. A second pause comes before the search is posted.
                ThreadSleep.Invoke(this.Interpolate(IntConstants.GetInt32(1588), IntConstants.GetInt32(1592), IntConstants.GetInt32(1596)));
                FenrorixWebConnection webConnection = GetConnection(documentListUri);
                Common.Logger.WriteLine(PropertyNameTable.GetString(11924));
                xmlDocument = webConnection.GetXhtmlResponse();
                if (webConnection.ResponseUri.AbsoluteUri.Contains(PropertyNameTable.GetString(8446)))
                {
                    throw new EreTimedOutException();
                }
                // The search form's action, and a value from one of its children, are read from
                // the document-list page. A missing form makes the cast null and the attribute
                // call throw, which the catch treats as fatal.
                XmlElement xmlElement = (XmlElement)xmlDocument.SelectSingleNode(PropertyNameTable.GetString(10221));
                Uri uri = new Uri(webConnection.ResponseUri, xmlElement.GetAttribute(PropertyNameTable.GetString(7896)));
                string text = ((XmlElement)xmlElement.SelectSingleNode(PropertyNameTable.GetString(10234))).GetAttribute(PropertyNameTable.GetString(10249));
                ThreadSleep.Invoke(this.Interpolate(IntConstants.GetInt32(1600), IntConstants.GetInt32(1604), IntConstants.GetInt32(1608)));
                List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
                list.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(10234), text));
                list.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(10260), ssn.ToString()));
                list.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(10267), PropertyNameTable.GetString(10286)));
                list.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(7945), PropertyNameTable.GetString(7966)));
                webConnection = GetConnection(uri);
                webConnection.ContentType = PropertyNameTable.GetString(7133);
                SetFormData(webConnection, list);
                // Some Ssn values are not searched: when the area and group parts equal the two
                // PropertyNameTable strings that GetDownloads puts into the Ssn objects it builds,
                // the method returns before the search response is read, with both outputs still
                // null.
                if (ssn.AreaPart == PropertyNameTable.GetString(10301) && ssn.GroupPart == PropertyNameTable.GetString(10308))
                {
                    return;
                }
                Common.Logger.WriteLine(PropertyNameTable.GetString(12031));
                xmlDocument = webConnection.GetXhtmlResponse();
                if (webConnection.ResponseUri.AbsoluteUri.Contains(PropertyNameTable.GetString(8446)))
                {
                    throw new EreTimedOutException();
                }
                // A missing options element, or one with no child at the joined path, means there
                // is no document list. The page is logged and both outputs stay null.
                xmlElement = (XmlElement)xmlDocument.SelectSingleNode(PropertyNameTable.GetString(10396));
                if (xmlElement == null)
                {
                    Common.Logger.WriteLine(PropertyNameTable.GetString(12112));
                    Common.Logger.WriteBlock(xmlDocument.OuterXml, PropertyNameTable.GetString(10492), PropertyNameTable.GetString(10545));
                    return;
                }
                if (xmlElement.SelectSingleNode(PropertyNameTable.GetString(10554) + PropertyNameTable.GetString(10565)) == null)
                {
                    Common.Logger.WriteLine(PropertyNameTable.GetString(12112));
                    Common.Logger.WriteBlock(xmlDocument.OuterXml, PropertyNameTable.GetString(10492), PropertyNameTable.GetString(10545));
                    return;
                }
                // The same response is transformed twice, with the flag true for the case-document
                // index and false for the exhibit index.
                XmlDocument transformed = DocumentTransformer.TransformDocument(xmlDocument, true);
                caseDocumentIndex = new SSDocumentIndex(transformed, new UnsupportedEdibSource(), true, webConnection.ResponseUri);
                // An empty index is returned as null, so callers test for null rather than for
                // Count.
                if (caseDocumentIndex != null && caseDocumentIndex.Count == 0)
                {
                    caseDocumentIndex = null;
                }
                transformed = DocumentTransformer.TransformDocument(xmlDocument, false);
                exhibitIndex = new SSDocumentIndex(transformed, new UnsupportedEdibSource(), false, webConnection.ResponseUri);
                if (exhibitIndex != null)
                {
                    if (exhibitIndex.Count == 0)
                    {
                        exhibitIndex = null;
                    }
                }
            }
            catch (EreTimedOutException ex)
            {
                // A timeout is not retried; it logs off and rethrows.
                Common.Logger.WriteLine(PropertyNameTable.GetString(12193));
                LogoutInternal(ex);
                throw;
            }
            catch (Exception ex)
            {
                bool connectFailure = this.IsConnectFailure(ex);
                if (connectFailure)
                {
                    Common.Logger.WriteLine(PropertyNameTable.GetString(12286));
                    Common.Logger.Write(ex, false);
                    // Three attempts in all: the count goes 3, 2, 1, and reaching 0 logs off and
                    // rethrows.
                    if ((attemptsRemaining -= 1) == 0)
                    {
                        LogoutInternal(ex);
                        throw;
                    }
                    // The recursive call assigns both outputs itself.
                    GetClaimantDocumentListImpl(ssn, attemptsRemaining, out caseDocumentIndex, out exhibitIndex);
                    return;
                }
                Common.Logger.Write(ex, false);
                if (xmlDocument != null)
                {
                    Common.Logger.WriteBlock(xmlDocument.OuterXml, "", PropertyNameTable.GetString(7883));
                }
                LogoutInternal(ex);
                throw;
            }
        }

        /// <summary>
        /// Follows GetClaimantDocumentListImpl: requires Authenticated, loads the document-list form
        /// and posts the claimant's SSN to it, then submits one download request for each kind asked
        /// for. Exhibited files are asked for only when the response offers them; unexhibited files
        /// also when unexhibitedIfNoExhibited is set and it does not. No download option in the
        /// response gives an empty list. batchSize is not used. A timeout logs off and rethrows;
        /// connect failures are retried until the count reaches zero; anything else logs off and
        /// rethrows.
        /// </summary>
        private List<EreDownloadSubmission> InitiateDownloadImpl(Ssn ssn, int batchSize, bool downloadExhibited, bool downloadUnexhibited, bool downloadUnexhibitedIfNoExhibited, bool downloadMultimedia, int attemptsRemaining)
        {
            if (this.LoginState != EreLoginState.Authenticated)
            {
                throw new InvalidOperationException();
            }
            List<EreDownloadSubmission> submissions = new List<EreDownloadSubmission>();
            XmlDocument xmlDocument = null;
            try
            {
                // Unlike GetClaimantDocumentListImpl, no pause comes before these requests and no
                // Ssn is skipped.
                FenrorixWebConnection webConnection = GetConnection(documentListUri);
                xmlDocument = webConnection.GetXhtmlResponse();
                if (webConnection.ResponseUri.AbsoluteUri.Contains(PropertyNameTable.GetString(8446)))
                {
                    throw new EreTimedOutException();
                }
                XmlElement formElement = (XmlElement)xmlDocument.SelectSingleNode(PropertyNameTable.GetString(10221));
                Uri uri = new Uri(webConnection.ResponseUri, formElement.GetAttribute(PropertyNameTable.GetString(7896)));
                List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
                list.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(10234), ((XmlElement)formElement.SelectSingleNode(PropertyNameTable.GetString(10234))).GetAttribute(PropertyNameTable.GetString(10249))));
                list.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(10260), ssn.ToString()));
                list.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(10267), PropertyNameTable.GetString(10286)));
                list.Add(new KeyValuePair<string, string>(PropertyNameTable.GetString(7945), PropertyNameTable.GetString(7966)));
                webConnection = GetConnection(uri);
                webConnection.ContentType = PropertyNameTable.GetString(7133);
                SetFormData(webConnection, list);
                xmlDocument = webConnection.GetXhtmlResponse();
                if (webConnection.ResponseUri.AbsoluteUri.Contains(PropertyNameTable.GetString(8446)))
                {
                    throw new EreTimedOutException();
                }
                XmlElement optionsElement = (XmlElement)xmlDocument.SelectSingleNode(PropertyNameTable.GetString(10396));
                if (!HasDownloadOption(optionsElement))
                {
                    return submissions;
                }
                // The form is read again from the search result page, because the download
                // requests post to that page's form, not the list page's.
                formElement = (XmlElement)xmlDocument.SelectSingleNode(PropertyNameTable.GetString(10221));
                // hasExhibited looks only for the exhibited key, while HasDownloadOption accepted
                // any of three. A page offering only media or unexhibited files still reaches the
                // requests below.
                bool hasExhibited = optionsElement.SelectElements(PropertyNameTable.GetString(10554)).Exists(option => option.GetAttribute(PropertyNameTable.GetString(11008)) == PropertyNameTable.GetString(11017));
                if (downloadExhibited && hasExhibited)
                {
                    // Each request passes null as the claimant name and uses the search result's
                    // address as the base for the form action.
                    submissions.Add(SubmitDownloadRequest(ssn, null, webConnection.ResponseUri, formElement, optionsElement, false, false));
                }
                // Example: with downloadExhibited true, downloadUnexhibited false and
                // downloadUnexhibitedIfNoExhibited true, an offered exhibited key gives only the
                // exhibited request. If that key is absent, only the unexhibited request is made.
                if (downloadUnexhibited || (downloadUnexhibitedIfNoExhibited && !hasExhibited))
                {
                    submissions.Add(SubmitDownloadRequest(ssn, null, webConnection.ResponseUri, formElement, optionsElement, true, false));
                }
                if (downloadMultimedia)
                {
                    // Media is requested whenever it is asked for, whether or not a media option
                    // was found.
                    submissions.Add(SubmitDownloadRequest(ssn, null, webConnection.ResponseUri, formElement, optionsElement, false, true));
                }
                return submissions;
            }
            catch (EreTimedOutException ex)
            {
                LogoutInternal(ex);
                throw;
            }
            catch (Exception ex)
            {
                Common.Logger.Write(ex, false);
                // The count drops only for connect failures: 3 leaves 2 and retries, 2 leaves 1
                // and retries, and 1 reaches 0 and falls through to logging off. A retry starts
                // again from the document list, so requests already sent in the failed pass are
                // sent again.
                if (this.IsConnectFailure(ex) && (attemptsRemaining -= 1) > 0)
                {
                    return InitiateDownloadImpl(ssn, batchSize, downloadExhibited, downloadUnexhibited, downloadUnexhibitedIfNoExhibited, downloadMultimedia, attemptsRemaining);
                }
                if (xmlDocument != null)
                {
                    Common.Logger.WriteBlock(xmlDocument.OuterXml, "", PropertyNameTable.GetString(7883));
                }
                LogoutInternal(ex);
                throw;
            }
        }

        /// <summary>
        /// Opens the site's home page, found at login, in the user's browser.
        /// </summary>
        public void OpenSupportWebpage()
        {
            // Needs homeUri set by LoginImpl; while it is still null, reading AbsoluteUri throws
            // NullReferenceException.
            System.Diagnostics.Process.Start(homeUri.AbsoluteUri);
        }

        /// <summary>
        /// Waits up to the given time for the one-time code e-mail to arrive. It returns early when
        /// the state leaves ValidatingOTP or the connection is disposed.
        /// </summary>
        public void WaitForTempCode(Fenrorix.Util.Callback<string> statusCallback, int milliseconds)
        {
            lock (this)
            {
                // end is fixed once, and each wake-up recomputes the remaining time, so a pulse
                // that leaves the state unchanged only shortens the next wait. For 60000 ms, a
                // pulse after 20 s leads to a further wait of about 40 s.
                DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
                for (DateTime now = DateTime.Now; now < end && this.LoginState == EreLoginState.ValidatingOTP && !this.disposed; now = DateTime.Now)
                {
                    // Monitor.Wait releases the lock while waiting, which lets
                    // SubmitOneTimePasswordImpl, Dispose and DisableKeepAlive take it and pulse.
                    Monitor.Wait(this, end - now);
                }
            }
        }

        private int Interpolate(int step, int start, int end)
        {
            // step is capped at an IntConstants maximum, then mapped linearly from start toward
            // end. The fraction is step minus an offset, divided by a double constant; the scaled
            // difference is rounded with Math.Round's default to-even rule and added to start.
            step = Math.Min(step, IntConstants.GetInt32(1640));
            return start + (int)Math.Round((step - IntConstants.GetInt32(1644)) / IntConstants.GetDouble(1648) * (end - start));
        }

        public List<EreDownload> GetDownloads()
        {
            Common.Logger.WriteLine(PropertyNameTable.GetString(12379));
            XmlDocument xmlDocument = null;
            lock (this)
            {
                // Unlike the other Authenticated checks, this one throws a plain Exception with a
                // PropertyNameTable message rather than InvalidOperationException.
                if (this.LoginState != EreLoginState.Authenticated)
                {
                    Common.Logger.WriteLine(PropertyNameTable.GetString(12454));
                    throw new Exception(PropertyNameTable.GetString(12529));
                }
            }
            try
            {
                FenrorixWebConnection webConnection = GetConnection(homeUri);
                Common.Logger.WriteLine(PropertyNameTable.GetString(12570));
                xmlDocument = webConnection.GetXhtmlResponse();
                if (webConnection.ResponseUri.AbsoluteUri.Contains(PropertyNameTable.GetString(8446)))
                {
                    throw new EreTimedOutException();
                }
                // If the code-entry form appears on the home page, the session is no longer
                // authenticated. That plain Exception reaches the general catch and logs off.
                if (xmlDocument.SelectSingleNode(PropertyNameTable.GetString(8461)) != null)
                {
                    Common.Logger.WriteLine(PropertyNameTable.GetString(12653));
                    throw new Exception(PropertyNameTable.GetString(12756));
                }
                XmlElement messageElement = (XmlElement)xmlDocument.SelectSingleNode(PropertyNameTable.GetString(7200));
                // A trimmed message matching a fixed string, or the marker element that meant bad
                // credentials during login, means the session has lapsed, and it is handled as a
                // timeout.
                if (messageElement != null && messageElement.InnerText.Trim() == PropertyNameTable.GetString(12805) || xmlDocument.SelectSingleNode(PropertyNameTable.GetString(7371)) != null)
                {
                    throw new EreTimedOutException();
                }
                XmlElement contentElement = (XmlElement)xmlDocument.SelectSingleNode(PropertyNameTable.GetString(9419));
                List<EreDownload> list = new List<EreDownload>();
                // The download table is searched for inside one of the content element's children,
                // picked by an IntConstants index. When there is no such table the result is an
                // empty list, not an error.
                XmlElement tableElement = contentElement.SelectElements(PropertyNameTable.GetString(12854))[IntConstants.GetInt32(1668)].FindElement(PropertyNameTable.GetString(12865), IntConstants.GetInt32(1672) != 0);
                if (tableElement == null)
                {
                    return list;
                }
                XmlElement[] rows = tableElement.SelectElementArray(PropertyNameTable.GetString(12876));
                // The start row and the stride both come from IntConstants, so not every row is
                // necessarily visited.
                for (int i = IntConstants.GetInt32(1676); i < rows.Length; i += IntConstants.GetInt32(1728))
                {
                    XmlElement[] cells = rows[i].SelectElementArray(PropertyNameTable.GetString(12881));
                    // Cells are picked by fixed IntConstants indexes. A row with too few cells
                    // throws IndexOutOfRangeException, which the general catch treats as fatal.
                    List<XmlElement> links = cells[IntConstants.GetInt32(1680)].SelectElements(PropertyNameTable.GetString(7990));
                    if (links.Count == 0)
                    {
                        continue;
                    }
                    XmlElement linkElement = links[IntConstants.GetInt32(1684)];
                    string code = linkElement.InnerText.Trim();
                    // A row is skipped when its link text is not exactly 19 characters, or when
                    // its characters at four IntConstants positions are not all digits.
                    if (code.Length != 19)
                    {
                        continue;
                    }
                    if (!char.IsDigit(code[IntConstants.GetInt32(1692)]) || !char.IsDigit(code[IntConstants.GetInt32(1696)]) || !char.IsDigit(code[IntConstants.GetInt32(1700)]) || !char.IsDigit(code[IntConstants.GetInt32(1704)]))
                    {
                        continue;
                    }
                    string url = linkElement.GetAttribute(PropertyNameTable.GetString(8020));
                    string name = cells[IntConstants.GetInt32(1708)].InnerText.Trim();
                    string type = cells[IntConstants.GetInt32(1712)].InnerText.Trim();
                    // DateTime.Parse uses the current culture. Text it cannot read throws
                    // FormatException, which logs off through the general catch.
                    DateTime date = DateTime.Parse(cells[IntConstants.GetInt32(1716)].InnerText.Trim());
                    string status = cells[IntConstants.GetInt32(1720)].InnerText.Trim();
                    // Only two status values are kept; any other status skips the row.
                    if (status != PropertyNameTable.GetString(12886) && status != PropertyNameTable.GetString(12923))
                    {
                        continue;
                    }
                    // A URL starting with a fixed prefix has a fixed number of leading characters
                    // removed, and the rest is then resolved against homeUri.
                    if (url.StartsWith(PropertyNameTable.GetString(12944)))
                    {
                        url = url.Substring(IntConstants.GetInt32(1724));
                    }
                    url = new Uri(homeUri, url).ToString();
                    // An exact type match gives a document download and a type starting with
                    // another fixed string gives a media download; rows of any other type are
                    // dropped.
                    bool isDownload = type == PropertyNameTable.GetString(12957);
                    bool isMediaFileDownload = type.StartsWith(PropertyNameTable.GetString(12964));
                    if (isDownload || isMediaFileDownload)
                    {
                        // The Ssn is built from the link code plus two fixed area and group parts,
                        // the same pair GetClaimantDocumentListImpl does not search for.
                        list.Add(new EreDownload
                        {
                            Name = name,
                            Date = date,
                            DownloadUrl = new Uri(url),
                            MediaFiles = isMediaFileDownload,
                            Ssn = new Ssn(PropertyNameTable.GetString(10301), PropertyNameTable.GetString(10308), code)
                        });
                    }
                }
                return list;
            }
            catch (EreTimedOutException ex)
            {
                Common.Logger.WriteLine(PropertyNameTable.GetString(12985));
                LogoutInternal(ex);
                throw;
            }
            catch (Exception ex)
            {
                Common.Logger.Write(ex, false);
                if (xmlDocument != null)
                {
                    Common.Logger.WriteBlock(xmlDocument.OuterXml, "", PropertyNameTable.GetString(7883));
                }
                // Connect failures are rethrown without logging off and without a retry, so the
                // session stays Authenticated.
                if (!this.IsConnectFailure(ex))
                {
                    LogoutInternal(ex);
                }
                throw;
            }
        }

        public EreDownloadMonitor Download(Uri url, Fenrorix.IO.File tempFile)
        {
            // Nothing is requested yet; the transfer starts only when StartDownload is called on
            // the returned monitor.
            return new EreConnection.ConnectionDownloadMonitor(this, url, tempFile);
        }

        private void RunDownload(EreConnection.ConnectionDownloadMonitor monitor)
        {
            Common.Logger.WriteLine(PropertyNameTable.GetString(13064));
            // Lowers the priority of whichever thread calls StartDownload, and this method does
            // not restore it afterward.
            Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;
            FenrorixWebConnection webConnection = GetConnection(monitor.url);
            // Completed, Cancelled and Error each dispose the connection before telling the
            // monitor, so the monitor hears of the outcome only after the connection is released.
            // Updated only copies the byte count across.
            webConnection.Completed += delegate(object sender, EventArgs e)
            {
                webConnection.Dispose();
                monitor.OnCompleted(this, EventArgs.Empty);
            };
            webConnection.Cancelled += delegate(object sender, EventArgs e)
            {
                webConnection.Dispose();
                monitor.OnCancelled(this, EventArgs.Empty);
            };
            webConnection.Updated += delegate(object sender, EventArgs e)
            {
                monitor.BytesDownloaded = webConnection.BytesDownloaded;
                monitor.OnUpdated(this, EventArgs.Empty);
            };
            webConnection.Error += delegate(object sender, ErrorEventArgs e)
            {
                webConnection.Dispose();
                monitor.OnError(this, e);
            };
            // The connection comes from GetConnection, so the download carries the session
            // cookies.
            webConnection.DoDownload(monitor.tempFile);
        }

        public void Logout()
        {
            // A user logout passes no cause, so any LoggedOff event it raises carries a null
            // Exception.
            LogoutInternal(null);
        }

        private void LogoutInternal(Exception cause)
        {
            Common.Logger.WriteLine(PropertyNameTable.GetString(13099));
            lock (this)
            {
                // Returning when already LoggedOff or LoggingOff lets error paths call this
                // repeatedly. The catch blocks that run after an earlier LogoutInternal call it
                // again, and that second call does nothing.
                if (this.LoginState == EreLoginState.LoggedOff || this.LoginState == EreLoginState.LoggingOff)
                {
                    return;
                }
                EreLoginState previousState = this.LoginState;
                this.LoginState = EreLoginState.LoggingOff;
                LoginStateChangeEventArgs loggingOffArgs = new LoginStateChangeEventArgs();
                loggingOffArgs.LoginState = this.LoginState;
                loggingOffArgs.PreviousLoginState = previousState;
                OnLoginStateChange(loggingOffArgs);
            }
            // The logout request runs without the lock, while the LoggingOff state keeps other
            // calls from starting a second logout.
            XmlDocument xmlDocument = null;
            try
            {
                // The logout address is a fixed absolute URL from PropertyNameTable.
                Uri uri = new Uri(PropertyNameTable.GetString(13136));
                xmlDocument = GetConnection(uri).GetXhtmlResponse();
                lock (this)
                {
                    EreLoginState previousState = this.LoginState;
                    this.LoginState = EreLoginState.LoggedOff;
                    LoginStateChangeEventArgs loggedOffArgs = new LoginStateChangeEventArgs();
                    loggedOffArgs.LoginState = this.LoginState;
                    loggedOffArgs.PreviousLoginState = previousState;
                    OnLoginStateChange(loggedOffArgs);
                }
            }
            catch (ObjectDisposedException)
            {
                Common.Logger.WriteLine(PropertyNameTable.GetString(13231));
            }
            catch (Exception ex)
            {
                // A failed logout request is only logged; the finally block still moves the state
                // to LoggedOff.
                Common.Logger.Write(ex, false);
                if (xmlDocument != null)
                {
                    Common.Logger.WriteBlock(xmlDocument.OuterXml, "", PropertyNameTable.GetString(7883));
                }
            }
            finally
            {
                Common.Logger.WriteLine(PropertyNameTable.GetString(13304));
                lock (this)
                {
                    // Runs on every path after the early return. After a successful request the
                    // state is already LoggedOff, so listeners get a second LoggedOff event whose
                    // PreviousLoginState is also LoggedOff.
                    EreLoginState previousState = this.LoginState;
                    this.LoginState = EreLoginState.LoggedOff;
                    LoginStateChangeEventArgs finalArgs = new LoginStateChangeEventArgs();
                    finalArgs.LoginState = this.LoginState;
                    finalArgs.PreviousLoginState = previousState;
                    OnLoginStateChange(finalArgs);
                    // LoggedOff fires only for a session that reached Authenticated, and clearing
                    // the flag stops it firing again for the same session.
                    if (this.sessionEstablished)
                    {
                        LoggedOffEventArgs loggedOffEventArgs = new LoggedOffEventArgs();
                        loggedOffEventArgs.Exception = cause;
                        OnLoggedOff(loggedOffEventArgs);
                        this.sessionEstablished = false;
                    }
                }
            }
        }

        private bool IsConnectFailure(Exception exception)
        {
            // Only WebExceptionStatus.ConnectFailure counts. Every retry in this class depends on
            // this test, so timeouts, name-resolution failures and HTTP error responses are never
            // retried.
            return exception is WebException && ((WebException)exception).Status == WebExceptionStatus.ConnectFailure;
        }

        public FenrorixWebConnection GetConnection(string uri)
        {
            // new Uri throws UriFormatException for a string that is not an absolute URI.
            return new FenrorixWebConnection(new Uri(uri), cookies);
        }

        public FenrorixWebConnection GetConnection(Uri uri)
        {
            // Each call builds a new connection; only the cookie container is shared.
            return new FenrorixWebConnection(uri, cookies);
        }

        /// <summary>
        /// Background loop behind EnableKeepAlive. It sleeps until the state is Authenticated, then
        /// sends one request per interval until the session length runs out. The length comes from
        /// FenrorixConfigurationGetNextEreExpiration and is read once, in hours, when the thread starts. It exits as soon as
        /// disposed or keepAliveDisabled is seen. It exits after MarkExpired once the session end
        /// passes.
        /// </summary>
        private void KeepAlive(object state)
        {
            Random random = new Random();
            // sessionEnd counts from when this thread starts, not from login. If the hour count
            // were 8 and login finished 2 hours after the thread started, Expired would fire about
            // 6 hours after login.
            int sessionHours = FenrorixConfigurationGetNextEreExpiration.Invoke();
            DateTime start = DateTime.Now;
            DateTime sessionEnd = start.AddHours(sessionHours);
            while (true)
            {
                lock (this)
                {
                    EreLoginState currentState;
                    // The whole wait runs inside one lock; Monitor.Wait releases it while sleeping
                    // so other methods can change the state and pulse.
                    do
                    {
                        if (this.disposed || this.keepAliveDisabled)
                        {
                            return;
                        }
                        while (this.LoginState != EreLoginState.Authenticated)
                        {
                            // An untimed wait, so only a PulseAll wakes it: from a successful code
                            // submission, from Dispose or from DisableKeepAlive.
                            Monitor.Wait(this);
                            if (this.disposed || this.keepAliveDisabled)
                            {
                                return;
                            }
                        }
                        DateTime now = DateTime.Now;
                        // The interval in minutes comes from IntConstants and is counted from the
                        // current time on each round.
                        this.nextKeepAlive = now.AddMinutes(IntConstants.GetDouble(1792));
                        // Taking the earlier of the two times makes the last wait end at
                        // sessionEnd instead of running a full interval past it.
                        DateTime wakeTime = Fenrorix.Util.Util.Min<DateTime>(this.nextKeepAlive, sessionEnd);
                        for (; now < wakeTime && !this.disposed && !this.keepAliveDisabled; now = DateTime.Now)
                        {
                            TimeSpan remaining = wakeTime - now;
                            // A pulse may end the wait early; the loop then reads the clock again
                            // and waits for whatever time remains.
                            Monitor.Wait(this, (int)remaining.TotalMilliseconds);
                            if (this.disposed || this.keepAliveDisabled)
                            {
                                return;
                            }
                        }
                        // Once sessionEnd has passed, the thread raises Expired through
                        // MarkExpired and exits without logging off.
                        if (now >= sessionEnd)
                        {
                            MarkExpired();
                            return;
                        }
                        // If the state changed during the wait, the loop goes back to waiting for
                        // Authenticated instead of sending a ping.
                        currentState = this.LoginState;
                    }
                    while (currentState != EreLoginState.Authenticated);
                }
                try
                {
                    Common.Logger.WriteLine(PropertyNameTable.GetString(13327));
                    // The ping is sent after the lock is released, so a slow response does not
                    // block the other methods, and a new random number is formatted into the URL
                    // each time. Errors are only logged, and the loop continues.
                    GetConnection(string.Format(PropertyNameTable.GetString(13404), random.Next())).GetTextResponse();
                }
                catch (Exception ex)
                {
                    Common.Logger.Write(ex, false);
                }
            }
        }

        private static void SetFormData(FenrorixWebConnection webConnection, List<KeyValuePair<string, string>> fields)
        {
            // Joins the fields in list order as key=value pairs separated by '&', with both sides
            // escaped by Uri.EscapeDataString. Example: [(a, x y), (b, 1)] gives a=x%20y&b=1.
            // Duplicate keys stay as separate pairs, as SubmitDownloadRequest may produce.
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < fields.Count; i++)
            {
                if (i > 0)
                {
                    stringBuilder.Append('&');
                }
                KeyValuePair<string, string> keyValuePair = fields[i];
                stringBuilder.Append(Uri.EscapeDataString(keyValuePair.Key));
                stringBuilder.Append('=');
                stringBuilder.Append(Uri.EscapeDataString(keyValuePair.Value));
            }
            webConnection.PostData = stringBuilder.ToString();
        }

        /// <summary>
        /// Links a download's address and target file to the connection that owns the session
        /// cookies. StartDownload hands itself to that connection's RunDownload on the calling
        /// thread.
        /// </summary>
        private class ConnectionDownloadMonitor : EreDownloadMonitor
        {
            private EreConnection connection;
            public Uri url;
            public Fenrorix.IO.File tempFile;

            public ConnectionDownloadMonitor(EreConnection connection, Uri url, Fenrorix.IO.File tempFile)
            {
                this.connection = connection;
                this.url = url;
                this.tempFile = tempFile;
            }

            public override void StartDownload()
            {
                connection.RunDownload(this);
            }
        }
    }
}
