// A member of PasscodeForm that the form calls but that its file did not define.
namespace App
{
    internal partial class PasscodeForm
    {
        /// <summary>From now on, late replies of a resend or submit are dropped (see the OnUi_ handlers).</summary>
        private void CancelPasscodeRequest()
        {
            lock (this)
            {
                m_bCancelConfigureFullyAutomatedModeClicked = true;
            }
        }
    }
}
