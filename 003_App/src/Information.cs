using System;

namespace App
{
	/// <summary>
	/// Carries no message or inner exception of its own, so callers learn only the failure's type
	/// and stack trace.
	/// </summary>
	class SessionException : Exception
	{
	}

	class ConnectionEventArgs : EventArgs
	{
		/// <summary>
		/// A public field rather than a property; may be null if the raiser leaves it unset.
		/// </summary>
		public Fenrorix.EreConnection Connection;
	}

	/// <summary>
	/// The arguments for the login state changed event.
	/// </summary>
	class LoginStateChangedEventArgs : EventArgs
	{
		/// <summary>
		/// The exception from the last error (or null if no exception exists).
		/// </summary>
		public Exception Exception { get; set; }

		/// <summary>
		/// The new login state.
		/// </summary>
		public StepKind LoginState { get; set; }
		
		/// <summary>
		/// The previous login state.
		/// </summary>
		public StepKind PreviousLoginState { get; set; }
	}
}
