/*
 * Runs a two-step sign-in against an EreConnection: a username and password login, then a one-time
 * code that a GmailMonitor reads from email and that is sent back to the server. EreAuthenticate
 * or Connect(username, password, token) must create and log in the EreConnection before
 * Connect(token) can run; otherwise Connect(token) fails with InvalidOperationException, which it
 * reports as ServerError. Connect(token) checks IsCancelRequested between its long steps and logs
 * off every attempt that does not reach the connected state. Cancel, SetStatus and the final
 * connected step all lock on this, so a cancel request and the switch to connected are ordered
 * against each other.
 */
using System;
using System.Threading;
using Fenrorix.Gmail;
using Fenrorix.Util;

namespace Fenrorix
{
	public class EreConnector
    {
        /// <summary>
        /// Set to true only inside the lock in Connect(token), after the one-time code is accepted;
        /// once true, Cancel returns false and no finally block logs off.
        /// </summary>
        private bool _connected;
        /// <summary>
        /// Set only by Cancel, and nothing in this class clears it, so it stays set for any later
        /// Connect call.
        /// </summary>
        private bool IsCancelRequested;

        #region Properties

        public string Status { get; private set; }

        public EreConnection EreConnection { get; private set; }

        public EreLoginResult LoginResult { get; private set; }

        public Exception Exception { get; private set; }

        #endregion

        #region Events

        public event EventHandler Connected;
        public event EventHandler Cancelled;
        public event EventHandler DetectedAccountLocked;

        public event EventHandler StatusChanged;

        public event EventHandler<ErrorEventArgs> ErrorOccurred;

        #endregion

        #region Methods

        /// <summary>
        /// Returns true if the request was recorded because the connection is not yet established,
        /// and false otherwise. Monitor on this is the same lock that lock(this) takes, so this
        /// check cannot interleave with the final cancel check in Connect(token).
        /// </summary>
        public bool Cancel()
        {
            // If currently connecting, request the login process be canceled.
            // The canceling request itself is not complete until confirmed, which is done after the log-in has canceled.
            Monitor.Enter(this);
            try
            {
                if (!_connected)
                {
                    IsCancelRequested = true;
                    return true;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

            return false;
        }

        /// <summary>
        /// The new connection is stored before login so that Connect(token) can reuse it. Unlike
        /// Connect, this method sets neither LoginResult nor Exception.
        /// </summary>
        public EreLoginResult EreAuthenticate(string username, string password)
        {
            EreConnection ereConnection = new EreConnection();

            EreConnection = ereConnection;
            // This stays ServerError if Login throws, so the finally block logs off.
            EreLoginResult loginResult = EreLoginResult.ServerError;

            try
            {
                return loginResult = ereConnection.Login(username, password, null);
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex, true);
                OnErrorOccurred(ex);
            }  
            finally
            {
                // A failed sign-in is logged off; a successful one stays signed in for Connect.
                if (!_connected && loginResult != EreLoginResult.Success)
                {
                    try
                    {
                        // A failure here is only logged, so it does not replace the login result
                        // or the exception already reported.
                        ereConnection.Logout();
                    }
                    catch (Exception ex)
                    {
                        Common.Logger.Error(ex, true);
                    }
                }
            }

            // Reached only after the catch block has handled an exception from Login.
            return EreLoginResult.ServerError;
        }

        /// <summary>
        /// Reuses an EreConnection left by EreAuthenticate, or creates one. A failed login returns
        /// early without logging off.
        /// </summary>
        public EreLoginResult Connect(string username, string password, string fullyAutomatedToken)
        {
            EreConnection ereConnection;
            if (EreConnection == null)
                EreConnection = ereConnection = new EreConnection();
            else
                ereConnection = EreConnection;

			SetStatus("Authenticating");
			EreLoginResult loginResult = EreLoginResult.ServerError;

			try
			{
				loginResult = ereConnection.Login(username, password, null);

                if (loginResult != EreLoginResult.Success)
				{
					LoginResult = loginResult;

					return loginResult;
				}
			}
			catch (Exception ex)
			{
				Common.Logger.Error(ex, true);
				OnErrorOccurred(ex);
				LoginResult = EreLoginResult.ServerError;
				Exception = ex;

				return EreLoginResult.ServerError;
			}

			return Connect(ereConnection, fullyAutomatedToken);
		}

        public EreLoginResult Connect(EreConnection ereConnection, string fullyAutomatedToken)
        {
            EreConnection = ereConnection;

            return Connect(fullyAutomatedToken);
		}

		public EreLoginResult Connect(string fullyAutomatedToken)
		{
			// If the InvalidOperationException below is thrown, this stays null, and the Logout in
			// finally then fails inside its empty catch.
			EreConnection ereConnection = null;
			GmailMonitor gmailMonitor = null;
			try
			{
				if (EreConnection == null)
					throw new InvalidOperationException("Must call EreAuthenticate first.");

				ereConnection = EreConnection;

                gmailMonitor = new GmailMonitor();
				gmailMonitor.GmailToken = fullyAutomatedToken;

				if (IsCancelRequested)
				{
					LoginResult = EreLoginResult.Canceled;
					return EreLoginResult.Canceled;
				}

				// Tell EreConnection to initiate 2FA process if needed.
				SetStatus("Authenticating");
                // A false result becomes an exception, which the outer catch turns into
                // ServerError.
                bool isConsentGiven = ereConnection.InitiateOTPValidation(null);

				if (IsCancelRequested)
				{
					LoginResult = EreLoginResult.Canceled;
					return EreLoginResult.Canceled;
				}

				if (isConsentGiven == false)
					throw new Exception("Authentication consent was not reached before timeout.");


				// Give email some time to arrive in inbox.
				// It usually takes 15 seconds, but allow up to 1 minute by retrying every 15 seconds.
				int attempt = 0;
				string tempCode = null;
				// Attempt 1 reads at once, and attempts 2 to 4 each wait 15 000 ms first. With no
				// code found, that is 4 reads and 3 waits, about 45 seconds.
				while (++attempt <= 4)
				{
					if (attempt > 1)
					{
                        SetStatus("Waiting for one-time code email");
						ereConnection.WaitForTempCode(null, 15 * 1000);
					}

					SetStatus("Reading one-time code email");
					try
					{
						// A null result or a TempCodeTimeoutException moves on to the next
						// attempt. Any other exception leaves the loop through the outer catch.
						tempCode = gmailMonitor.GetTodaysTempCode(35);

						// If we get here, then the email was received and tempCode was found.
						if (tempCode != null)
							break;
					}
					catch (TempCodeTimeoutException tcte)
					{
						Common.Logger.Error(tcte, true);
					}
				}

				if (tempCode == null)
					throw new GmailMonitorException("Could not locate one-time code email.  It may not have been received in Gmail yet.  Please try again.");

				SetStatus("Sending one-time code to the server");
				EreConnection.SubmitOneTimePasswordResult oneTimePasswordResult = ereConnection.SubmitOneTimePassword(tempCode, null);

				// A rejected code is reported as AccountLocked without setting LoginResult. The
				// finally block still logs off because _connected is false.
				if (oneTimePasswordResult == EreConnection.SubmitOneTimePasswordResult.InvalidTempCode)
				{
					// Invalid temp code.
					OnAccountLocked();
					return EreLoginResult.AccountLocked;
				}
				else if (oneTimePasswordResult != EreConnection.SubmitOneTimePasswordResult.Success)
				{
					throw new GmailMonitorException("Unexpected submit one-time password result.");
				}

				// Under the lock, either Cancel runs first and this returns Canceled, or
				// _connected is set first and Cancel then returns false.
				lock (this)
				{
					if (IsCancelRequested)
					{
						LoginResult = EreLoginResult.Canceled;
						return EreLoginResult.Canceled;
					}

					_connected = true;
				}

                SetStatus("Connected");

                if (IsCancelRequested)
                {
                    LoginResult = EreLoginResult.Canceled;
                    return EreLoginResult.Canceled;
                }
                OnConnected();
            }
			catch (Exception ex)
			{
				Common.Logger.Error(ex, true);

				// If a cancel was requested, any failure is reported as Canceled and ErrorOccurred
				// is not raised.
				if (IsCancelRequested)
				{
					LoginResult = EreLoginResult.Canceled;
					return EreLoginResult.Canceled;
				}

                OnErrorOccurred(ex);
                LoginResult = EreLoginResult.ServerError;
				Exception = ex;

                return EreLoginResult.ServerError;
			}
            finally
            {
                // Runs on every exit, including early returns. The Cancelled event fires after the
                // return value is fixed, whenever the flag is set.
                if (!_connected)
				{
					try
					{
						ereConnection.Logout();
					}
					catch
					{
					}
				}

                if (gmailMonitor != null)
                    gmailMonitor.Dispose();

                if (IsCancelRequested)
                    OnCancelled();
            }

            // Reached only after Connected has been raised.
            LoginResult = EreLoginResult.Success;
			return EreLoginResult.Success;
		}

		#endregion

		#region Helper methods

		/// <summary>
		/// The comparison and update happen under the lock, but the event is raised after the lock
		/// is released, and only when the text changes. For example, Connect(username, password,
		/// token) sets "Authenticating" and Connect(token) sets it again without a second event.
		/// </summary>
		private void SetStatus(string newStatus)
		{
			bool changed;
			lock (this)
			{
				changed = Status != newStatus;
				if (changed)
					Status = newStatus;
			}

			if (changed)
				OnStatusChanged();
		}

		/// <summary>
		/// Handlers run synchronously on the thread that called Connect, as do the handlers of the
		/// other events below.
		/// </summary>
		private void OnStatusChanged()
		{
			if (StatusChanged != null)
			{
				StatusChanged(this, EventArgs.Empty);
			}
		}

		private void OnErrorOccurred(Exception newError)
		{
			if (ErrorOccurred != null)
			{
				ErrorOccurred(this, new ErrorEventArgs(newError));
			}
		}


		private void OnConnected()
		{
			if (Connected != null)
			{
				Connected(this, EventArgs.Empty);
			}

		}

        private void OnCancelled()
        {
            if (Cancelled != null)
            {
                Cancelled(this, EventArgs.Empty);
            }
        }


        private void OnAccountLocked()
		{
			if (DetectedAccountLocked != null)
			{
				DetectedAccountLocked(this, EventArgs.Empty);
			}
		}
		#endregion
	}
}
