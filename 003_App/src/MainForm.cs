using System;
using System.Text;
using System.Net;
using System.Windows.Forms;
using Fenrorix.Event;

namespace App
{
    /// <summary>
    /// Main class for the HomeScreen form.
    /// </summary>
    public partial class MainForm
    {
        private MainForm.LaunchState launchState = null;

        private static MainForm instance = null;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A method used to display this form.  This method prevents multiple 
        /// instances of this form from being displayed.
        /// </summary>
        public static new void Show()
        {
            // The instance is never reset to null in this file; a form that has been closed and
            // disposed is replaced by a new one.
            if (instance != null && !instance.IsDisposed)
            {
                FormActivate.Invoke(instance);
            }
            else
            {
                instance = new MainForm();
                instance.StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.GetConstant(12524);
                ControlShow.Invoke(instance);
                // On the first call the form is created once and kept in the static field, so
                // later calls reuse that same window instead of opening a second one.
                User32SetForegroundWindow.Call(ControlHandle.Invoke(instance));
            }
        }

        /// <summary>
        /// The method executed when the HomeScreen form is being loaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            Program.ShowForm(this);

            SetFormIcon.Call(this, ResourcesApplicationIcon.Call());
            versionLabel.Text = StringConcat.Call(StringResources.GetString(39110), BuildInfo.AssemblyVersion.ToString(IntConstants.GetConstant(12580)));

            Fenrorix.RegistrySettings currentSettings = RegistrySettingsCreateWithFenrorixKey.Call();

            string userName;
            userName = RegistrySettingsGetStringValue.Invoke(currentSettings, StringResources.GetString(39115));
            // The stored password is read only when a user name was found; with no remembered
            // name, both boxes stay as the designer left them.
            if (userName != null)
            {
                userNameTextBox.Text = userName;
                string password;
                password = RegistrySettingsGetStringValue.Invoke(currentSettings, StringResources.GetString(39142));

                if (password != null) passwordTextBox.Text = password;
            }
            // This runs after the registry values, so whenever this call returns a non-null value
            // it replaces any remembered password.
            if (FenrorixSettingsAwAC.Call() != null) passwordTextBox.Text = FenrorixSettingsAwAC.Call();
            // This runs last, after the boxes are filled, because it disables them while the news
            // request is running.
            LoadNews();
        }

        /// <summary>
        /// Builds a message describing the request, the proxy and the response 
        /// of a failed web call.
        /// </summary>
        /// <param name="ex">the FenrorixWebException thrown inside the code</param>
        /// <returns>a friendly message for the user</returns>
        private string DescribeWebException(Fenrorix.FenrorixWebException ex)
        {
            StringBuilder sb = NewStringBuilder.Call();

            HttpWebRequest webReq = FenrorixWebExceptionRequest.Invoke(ex);
            HttpWebResponse webRsp = FenrorixWebExceptionResponse.Invoke(ex);
            IWebProxy proxy = HttpWebRequestProxy.Invoke(webReq);

            sb.AppendFormat(StringResources.GetString(27354), HttpWebRequestRequestUri.Invoke(webReq));
            // A null proxy maps straight to one constant, and otherwise the bypass check gives 0
            // or 1. The proxy lines are written only when that result equals the second constant;
            // every other case falls through to the else branch.
            if ((proxy == null ? IntConstants.GetConstant(12652) : (IWebProxyIsBypassed.Invoke(proxy, HttpWebRequestAddress.Invoke(webReq)) ? 1 : 0)) == IntConstants.GetConstant(12648))
            {
                sb.AppendFormat(StringResources.GetString(27385), IWebProxyGetProxy.Invoke(HttpWebRequestProxy.Invoke(webReq), HttpWebRequestAddress.Invoke(webReq)));
                sb.AppendFormat(StringResources.GetString(27426), (IWebProxyCredentials.Invoke(proxy) != null) ? StringResources.GetString(27492) : StringResources.GetString(27479));
            }
            else
            {
                StringBuilderAppendLine.Invoke(sb, StringResources.GetString(27497));
            }
            if (webRsp != null)
            {
                sb.AppendFormat(StringResources.GetString(27532), HttpWebResponseStatusCode.Invoke(webRsp), HttpWebResponseStatusDescription.Invoke(webRsp));
            }
            else sb.AppendFormat(StringResources.GetString(27587), new object[IntConstants.GetConstant(12656)]);

            return sb.ToString();
        }


        /// <summary>
        /// The method executed when the HomeScreen form has been closed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.ActivateForm(this);
            // Temp files are deleted before shutdown, and both happen only when the result of this
            // check matches the constant.
            if ((FenrorixStateIsAuthenticated.Invoke(FenrorixServicesState.Invoke(Program.Services)) ? 1 : 0) == IntConstants.GetConstant(12660))
            {
                SubmissionForm.DeleteTempFiles();
                Program.Shutdown();
            }
        }

        /// <summary>
        /// Method executed when the setup link has been clicked on.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void setupLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Document document = new Document();
            // The resolver is added on every click and never removed, so each visit to setup adds
            // one more handler to the current domain.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveAssembly);

            using (SetupSheet setupSheet = new SetupSheet(document))
            {
                // Only when the wizard returns the expected dialog result is the stored user name
                // copied in; the password box is cleared so the user has to type the new password.
                if ((int)setupSheet.ShowDialog() == IntConstants.GetConstant(12664))
                {
                    userNameTextBox.Text = document.Store.UserName;
                    passwordTextBox.Text = "";
                    passwordTextBox.Focus();
                }
            }
        }

        private System.Reflection.Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            System.Reflection.Assembly assembly = AssemblyGetExecutingAssembly.Call();
            return assembly;
        }

        /// <summary>
        /// Method executed when the document link has been clicked on.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void documentLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TextViewerForm.ShowDocument(StringResources.GetString(39831));
        }

        /// <summary>
        /// Method executed when the launch link has been clicked on; starts the 
        /// program whose path is kept in the settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void launchLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string fileName;
            // The settings object is disposed before the process starts, so only the file name
            // string is carried out of this block.
            using (Fenrorix.RegistrySettings rs = RegistrySettingsCreateWithFenrorixKey.Call())
            {
                // The second string is passed along with the key, apparently as a fallback for
                // when the setting is missing.
                fileName = RegistrySettingsGet.Call(rs, StringResources.GetString(39920), StringResources.GetString(39955));
            }
            System.Diagnostics.ProcessStartInfo psi = NewProcessStartInfo.Call();
            SetProcessStartInfoFileName.Invoke(psi, fileName);
            SetProcessStartInfoUseShellExecute.Invoke(psi, IntConstants.GetConstant(12668) != 0);
            System.Diagnostics.Process.Start(psi);
        }

        private void passwordTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The key check calls the sign-in handler directly with a null event argument, so that
            // handler must not rely on its EventArgs.
            if (e.KeyChar == IntConstants.GetConstant(12672)) signInButton_Click(sender, null);
        }

        /// <summary>
        /// Method executed when the form has been shown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Shown(object sender, System.EventArgs e)
        {
            // The same call is made from Show when the form is first created, and again here every
            // time the form is shown.
            User32SetForegroundWindow.Call(ControlHandle.Call(this));
        }

        /// <summary>
        /// Method executed when the about link has been clicked on.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aboutLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (AboutForm af = new AboutForm())
            {
                DialogResult result = af.ShowDialog(this);
            }
        }
    }
}
