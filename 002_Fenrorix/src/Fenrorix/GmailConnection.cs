/*
 * Declares GmailConnection, which has only an empty parameterless constructor and no state.
 */
namespace Fenrorix
{
    public class GmailConnection
    {
		public GmailConnection()
        {
        }
	}
}
