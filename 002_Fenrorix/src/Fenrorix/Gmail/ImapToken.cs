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
		LP, 

		/// <summary>
		/// Right Parenthesis
		/// </summary>
		RP, 

		/// <summary>
		/// Left Sqaure Bracket
		/// </summary>
		LSB, 

		/// <summary>
		/// Right Square Bracket
		/// </summary>
		RSB, 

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
		CRLF, 

		/// <summary>
		/// Simple String Token
		/// </summary>
		Value, 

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
