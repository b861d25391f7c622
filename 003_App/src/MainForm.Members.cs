using System;
using System.Windows.Forms;
using System.Xml;
using Fenrorix;
using Fenrorix.Util;

namespace App
{
    /// <summary>
    /// The other half of the HomeScreen form: signing in and the news callback.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Signs in to the product account with the two boxes; on success the names are
        /// remembered and the window closes, otherwise the status line says why.
        /// </summary>
        private void signInButton_Click(object sender, EventArgs e)
        {
            string userName = userNameTextBox.Text;
            string password = passwordTextBox.Text;
            signInButton.Enabled = false;
            waitLabel.Visible = true;
            Fenrorix.Event.Task<Fenrorix.Util.Tuple<FenrorixState, bool, string>> login = Program.Services.Login(userName, password);
            login.Synchronize(this);
            login.OnCompleted(delegate(Fenrorix.Util.Tuple<FenrorixState, bool, string> result)
            {
                waitLabel.Visible = false;
                signInButton.Enabled = true;
                if (login.Exception != null || result == null || !result.Item1.IsAuthenticated)
                {
                    statusLabel.Text = login.Exception is FenrorixWebException ? DescribeWebException((FenrorixWebException)login.Exception)
                        : login.Exception != null ? login.Exception.Message : result != null && result.Item3 != null ? result.Item3 : statusLabel.Text;
                    return;
                }
                using (RegistrySettings settings = RegistrySettingsCreateWithFenrorixKey.Call())
                {
                    settings.SetStringValue(StringResources.GetString(39115), userName);
                    settings.SetStringValue(StringResources.GetString(39142), password);
                }
                DialogResult = DialogResult.OK;
                Close();
            });
        }

        /// <summary>
        /// The other half of LoadContext: the news for the running version has arrived (or failed);
        /// the reply's text goes to the status line and the sign-in controls are unlocked.
        /// </summary>
        private sealed partial class LoadContext
        {
            public void OnNewsLoaded(XmlDocument news)
            {
                if (NewsTask.Exception is FenrorixWebException)
                    Owner.messageLabel.Text = Owner.DescribeWebException((FenrorixWebException)NewsTask.Exception);
                else if (NewsTask.Exception != null)
                    Owner.messageLabel.Text = NewsTask.Exception.Message;
                else if (news != null && news.DocumentElement != null)
                    Owner.messageLabel.Text = news.DocumentElement.InnerText;
                Owner.FinishLoading();
            }
        }
    }
}
