using System;
using System.Threading;
using System.Windows.Forms;
using Fenrorix;

namespace App
{
    /// <summary>
    /// The other half of LoginForm: the login button and its state.
    /// </summary>
    internal partial class LoginForm
    {
        /// <summary>
        /// The login button can be pressed while input is enabled and both boxes are filled.
        /// </summary>
        private void EnableLogin()
        {
            btnLogin.Enabled = loginEnabled && txtUserName.Text.Length > 0 && txtPassword.Text.Length > 0;
        }

        /// <summary>
        /// Signs in to the government site on a worker thread; success starts the converter,
        /// any other result is shown by HandleLoginResult. The placeholder in the password box
        /// stands for the saved password.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            string userName = txtUserName.Text;
            Password = txtPassword.Text == ResourceStrings.GetString(36989) ? pwdPath : txtPassword.Text;
            string password = Password;
            SetLoginState(lblLoginStatus.Text, false);
            Program.StartThread(btnLogin.Name, new ThreadStart(delegate
            {
                EreLoginResult result;
                try
                {
                    result = EreConnection.Login(userName, password, delegate(string status)
                    {
                        BeginInvoke(new MethodInvoker(delegate { lblLoginStatus.Text = status; }));
                    });
                }
                catch
                {
                    Invoke(new Fenrorix.Ui.InvokeDelegate(AbortLogin));
                    return;
                }
                Invoke(new Fenrorix.Ui.InvokeDelegate(delegate
                {
                    if (result == EreLoginResult.Successful)
                    {
                        LoginSuccessful = true;
                        StartConverter();
                    }
                    else
                        HandleLoginResult(result);
                }));
            }));
        }
    }
}
