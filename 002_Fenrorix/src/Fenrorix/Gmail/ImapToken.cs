namespace Fenrorix.Gmail
{
	/// <summary>
	/// The Tokens for the IMAP protocol.
	/// This list is not comprehensive, but may change in future.
	/// </summary>
	public enum ImapToken
	{
		/// <summary>
		/// Left Parenthesis
		/// </summary>
		OpenL, 

		/// <summary>
		/// Right Parenthesis
		/// </summary>
		CloseL, 

		/// <summary>
		/// Left Sqaure Bracket
		/// </summary>
		OpenB, 

		/// <summary>
		/// Right Square Bracket
		/// </summary>
		CloseB, 

		/// <summary>
		/// Left Angle Bracket
		/// </summary>
		LAB, 

		/// <summary>
		/// Right Angle Bracket
		/// </summary>
		RAB, 

		/// <summary>
		/// COntinuation Token '+'
		/// </summary>
		Continuation, 

		/// <summary>
		/// Untagged Response '*'
		/// </summary>
		Untagged,
					
		/// <summary>
		/// Space Token
		/// </summary>
		Space,

		/// <summary>
		/// Carrier Return Token
		/// </summary>
		EOL, 

		/// <summary>
		/// Simple String Token
		/// </summary>
		Atom, 

		/// <summary>
		/// Quoted String
		/// </summary>
		QuotedString, 

		/// <summary>
		/// Literal String
		/// </summary>
		LiteralString,

		/// <summary>
		/// EOF token
		/// </summary>
		EOF,

		/// <summary>
		///  Period Token
		/// </summary>
		Period
	}
}
