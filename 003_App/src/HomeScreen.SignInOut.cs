/*
 * Drives the sign-in screen around the startup version check. LoadNews sets the input controls
 * from looked-up flags, shows a wait status and starts an asynchronous version query whose XML
 * result goes to a LoadContext callback. FinishLoading restores the controls and readies the user
 * name box. It then records usage and shows the beta notice. Last it runs license acceptance and
 * shuts the program down if the license dialog ends with any other result.
 */
using Fenrorix.Event;

namespace App
{
    /// <summary>
    /// Main class for the HomeScreen form.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Locks the sign-in controls and starts fetching the news for the 
        /// running version.
        /// </summary>
        private void LoadNews()
        {
            // The context carries this form and the pending task to the completion callback, which
            // is a method of the context rather than of the form.
            MainForm.LoadContext context = new MainForm.LoadContext();
            context.Owner = this;

            userNameTextBox.Enabled = IntConstants.GetConstant(12584) != 0;
            passwordTextBox.Enabled = IntConstants.GetConstant(12588) != 0;
            launchLinkLabel.Enabled = IntConstants.GetConstant(12592) != 0;
            setupLinkLabel.Enabled = IntConstants.GetConstant(12596) != 0;
            statusLabel.Text = StringResources.GetString(39169);
            statusLabel.ForeColor = System.Drawing.Color.FromArgb(IntConstants.GetConstant(12600), IntConstants.GetConstant(12604), IntConstants.GetConstant(12608));
            waitLabel.Text = StringResources.GetString(39262);
            waitLabel.Visible = IntConstants.GetConstant(12612) != 0;
            signInButton.Enabled = IntConstants.GetConstant(12616) != 0;

            // The running assembly version is sent as a string, and the returned task yields an
            // XmlDocument.
            context.NewsTask = FenrorixServicesCheckVersion.Invoke(Program.Services, BuildInfo.AssemblyVersion.ToString());
            // The task is tied to this form before the completion callback is attached.
            TaskOfXmlDocumentSynchronize.Invoke(context.NewsTask, this);
            TaskOfXmlDocumentOnCompleted.Invoke(context.NewsTask, new Fenrorix.Util.Callback<System.Xml.XmlDocument>(context.OnNewsLoaded));
        }

        /// <summary>
        /// Unlocks the sign-in controls once loading is over.
        /// </summary>
        private void FinishLoading()
        {
            userNameTextBox.Enabled = IntConstants.GetConstant(12620) != 0;
            passwordTextBox.Enabled = IntConstants.GetConstant(12624) != 0;
            launchLinkLabel.Enabled = IntConstants.GetConstant(12628) != 0;
            setupLinkLabel.Enabled = IntConstants.GetConstant(12632) != 0;
            waitLabel.Visible = IntConstants.GetConstant(12636) != 0;
            signInButton.Enabled = IntConstants.GetConstant(12640) != 0;
            // Selecting the whole user name before focusing lets typed text replace it.
            TextBoxBaseSelectAll.Invoke(userNameTextBox);
            userNameTextBox.Focus();
            statusLabel.Text = StringResources.GetString(39295);
            statusLabel.ForeColor = SystemColorsControlText.Call();
            FenrorixServicesUpdateConversionUsageNow.Invoke(Program.Services);
            if (FenrorixSettingsIsBetaInstallation.Call())
            {
                MessageBoxShowWithOwner.Call(this, StringResources.GetString(39537));
            }
            if (FenrorixSettingsMustAcceptEula.Call())
            {
                using (StartupDialog dialog = new StartupDialog())
                {
                    // Only a dialog result equal to the looked-up constant accepts the license,
                    // and any other result ends the program.
                    if ((int)dialog.ShowDialog(this) == IntConstants.GetConstant(12644))
                    {
                        FenrorixSettingsEulaAccepted.Call();
                    }
                    else
                    {
                        Program.Shutdown();
                    }
                }
            }
        }
    }
}
