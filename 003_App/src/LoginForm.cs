/*
 * Runs a modal login dialog that works over an EreConnection. On load it restores the last
 * username from settings and may put a placeholder in the password box. It then starts LoadOtpPage
 * on a worker thread, which fetches agreement HTML into the embedded browser and sets the login
 * controls' state back on the UI thread. The OK button and FormClosed both go through
 * KillEffortAndFlow, which deletes temp files, releases the connection on another thread and sets
 * DialogResult. The flags converterStart and effortFinished, checked under lock(this), decide
 * whether later abort, reset and result handlers still act or quietly return.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Fenrorix;

namespace App
{
    internal partial class LoginForm : Form
    {
        #region Private Fields

        /// <summary>
        /// The flags start from ConstantTable values. converterStart and effortFinished are read
        /// and written under lock(this) by the close path and by the start, abort, reset and result
        /// handlers.
        /// </summary>
        private bool testingAutomatedMode = ConstantTable.GetConstant(12492) != 0;
        private bool loginEnabled = ConstantTable.GetConstant(12496) != 0;
        private bool converterStart = ConstantTable.GetConstant(12500) != 0;
        private bool effortFinished = ConstantTable.GetConstant(12504) != 0;

        private const string PassPhrase = "<abcdefgh>"; 

        /// <summary>
        /// Filled in LoginForm_Load from the last-used password setting.
        /// </summary>
        private string pwdPath = null;

        private System.ComponentModel.IContainer components = null;
        private Label messageLabel;
        private Label lblLoginStatus;
        private TextBox txtUserName;
        private TextBox txtPassword;
        private Label lblUserName;
        private Label lblPassword;
        private Button btnLogin;
        private Button btnOk;
        private CheckBox checkBox1;
        private Panel pnlBrowser;
        private WebBrowser webBrowser;
        private Label lblLoginError;
        private Label lblInfo;
        private LinkLabel linkLabel1;
        private Label lblHint;

        #endregion Private Fields

        #region Public Properties

        public string Password { get; private set; }
        
        public string UserName
        {
            get { return txtUserName.Text; }
        }

        /// <summary>
        /// Created in the constructor, read by LoadOtpPage to fetch the agreement HTML, and
        /// disposed by ReleaseConnection on a worker thread when the dialog is dismissed.
        /// </summary>
        public EreConnection EreConnection { get; private set; }

        public bool InitiateOtp { get; set; }

        public bool TestingFullyAutomatedMode { get; set; }

        public bool FullyAutomatedModeEnabled { get; set; }
        public bool ConfigureFullyAutomatedModeClicked { get; private set; }

        public bool LoginSuccessful { get; private set; }
        #endregion Public Properties

        #region ctors
        
        /// <summary>
        /// The property setters run before InitializeComponent, so no control exists yet; the flags
        /// they set are read later in LoginForm_Load.
        /// </summary>
        public LoginForm()
        {
            EreConnection = new EreConnection();
            SetLoginFormInitiateOtp.Invoke(this, ConstantTable.GetConstant(12508) != 0);
            SetLoginFormTestingFullyAutomatedMode.Invoke(this, ConstantTable.GetConstant(12512) != 0);
            SetLoginFormFullyAutomatedModeEnabled.Invoke(this, ConstantTable.GetConstant(12516) != 0);
            ConfigureFullyAutomatedModeClicked = ConstantTable.GetConstant(12520) != 0;
            Password = null;

            InitializeComponent();
        }

        /// <summary>
        /// Both the OK button and FormClosed call this, so it can run twice. If converterStart is
        /// set it returns at once and leaves temp files and the connection alone. Otherwise it
        /// records effortFinished inside the lock before cleaning up, so handlers queued by the
        /// worker thread afterwards return without acting.
        /// </summary>
        private void KillEffortAndFlow()
        {
            lock (this)
            {
                if (converterStart)
                    return;
                effortFinished = ConstantTable.GetConstant(11956) != 0;
            }
            SubmissionForm.DeleteTempFiles();
            // The connection is released on a separate thread started through UtilStartThread,
            // so closing the dialog does not wait on the service.
            UtilStartThread.Invoke(ResourceStrings.GetString(37373), new ThreadStart(ReleaseConnection));
            // Setting DialogResult to any value other than None closes a modally shown form.
            DialogResult = (DialogResult)ConstantTable.GetConstant(11960);
        }

        #endregion ctors

        #region Event Handlers

        private void btnOk_Click(object sender, EventArgs e)
        {
            KillEffortAndFlow();
        }

        /// <summary>
        /// The username is assigned before the placeholder password because the assignment raises
        /// txtUserName_TextChanged, which would otherwise clear the placeholder at once. The
        /// placeholder is set only when the stored user id equals the last username.
        /// </summary>
        private void LoginForm_Load(object sender, EventArgs e)
        {
            string lastUserName = FenrorixSettingsLastEreUsername.Invoke();
            pwdPath = FenrorixSettingsLastErePassword.Invoke();
            FormActivate.Invoke(this);
            txtUserName.Text = lastUserName;
            TextBoxBaseSelectAll.Call(txtUserName);
            if (FenrorixSettingsEreUserId.Invoke() == lastUserName)
            {
                txtPassword.Text = ResourceStrings.GetString(36989);
            }
            lblLoginError.Text = "";
            SetFormTopMost.Invoke(this, ConstantTable.GetConstant(11964) != 0);
            SetLoginState(ResourceStrings.GetString(37422), ConstantTable.GetConstant(11968) != 0);
            SetFormIcon.Invoke(this, ResourcesApplicationIcon.Invoke());
            // The testing-mode text takes precedence; the saved-token text applies only when
            // testing mode is off.
            if (LoginFormTestingFullyAutomatedMode.Invoke(this))
            {
                lblInfo.Text = ResourceStrings.GetString(37493);
                SetControlVisible.Call(lblHint, ConstantTable.GetConstant(11972) != 0);
                SetControlVisible.Call(linkLabel1, ConstantTable.GetConstant(11976) != 0);
            }
            else if (LoginSession.HasSavedToken)
            {
                lblInfo.Text = ResourceStrings.GetString(37568);
                lblInfo.ForeColor = SystemColorsControlText.Invoke();
                linkLabel1.Enabled = ConstantTable.GetConstant(11980) != 0;
            }
            // FenrorixSettingsEreAC is called twice; the second call supplies the value, so both calls
            // must return the same string.
            if ((object)FenrorixSettingsEreAC.Invoke() != null)
                txtPassword.Text = FenrorixSettingsEreAC.Invoke();
            // Started last, after the controls are prepared. LoadOtpPage's results come back on
            // the UI thread through ControlInvoke.
            UtilStartThread.Invoke(ResourceStrings.GetString(37631), new ThreadStart(LoadOtpPage));
        }

        private void LoginForm_Shown(object sender, EventArgs e)
        {
            // Brings the window to the foreground through its native handle once it is first
            // shown.
            User32SetForegroundWindow.Invoke(ControlHandle.Invoke(this));
        }

        private void LoginForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            KillEffortAndFlow();
        }

        private void txtUserName_TextChanged(object sender, EventArgs e)
        {
            // The placeholder belongs to the stored user id, so any edit of the name clears it
            // before the login state is recomputed.
            if (txtPassword.Text == ResourceStrings.GetString(36989))
                txtPassword.Text = "";
            EnableLogin();
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            EnableLogin();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            EnableLogin();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The caller can recognise this exit through ConfigureFullyAutomatedModeClicked
            // together with the DialogResult set below.
            ConfigureFullyAutomatedModeClicked = ConstantTable.GetConstant(11988) != 0;
            DialogResult = (DialogResult)ConstantTable.GetConstant(11992);
        }

        #endregion Event Handlers

        #region Helper Methods

        /// <summary>
        /// Stores the flag in loginEnabled and applies it to both text boxes and the check box. It
        /// then calls EnableLogin, so the login button is recomputed from the new values.
        /// </summary>
        private void SetLoginState(string status, bool enabled)
        {
            loginEnabled = enabled;
            lblLoginStatus.Text = status;
            txtUserName.Enabled = enabled;
            txtPassword.Enabled = enabled;
            SetControlBackColor.Call(webBrowser, enabled ? SystemColorsWindow.Invoke() : SystemColorsWindow.Invoke());
            checkBox1.Enabled = enabled;
            EnableLogin();
        }

        /// <summary>
        /// Checks effortFinished under the lock and does nothing once KillEffortAndFlow has run.
        /// The lock is released before any control is touched.
        /// </summary>
        private void ResetLoginState()
        {
            lock (this)
            {
                if (effortFinished)
                    return;
            }
            SetLoginState(ResourceStrings.GetString(38546), ConstantTable.GetConstant(12452) != 0);
        }

        /// <summary>
        /// The check of effortFinished and the update of converterStart happen in one lock,
        /// mirrored in KillEffortAndFlow, so neither path can slip in between the other's check and
        /// update.
        /// </summary>
        private void StartConverter()
        {
            lock (this)
            {
                if (effortFinished)
                    return;
                converterStart = ConstantTable.GetConstant(12460) != 0;
            }
            DialogResult = (DialogResult)ConstantTable.GetConstant(12464);
        }

        private void AbortLogin()
        {
            lock (this)
            {
                if (effortFinished)
                    return;
            }
            MessageBox.Show(this, ResourceStrings.GetString(38631));
            DialogResult = (DialogResult)ConstantTable.GetConstant(12472);
        }

        /// <summary>
        /// Runs on the thread that KillEffortAndFlow starts.
        /// </summary>
        private void ReleaseConnection()
        {
            EreConnectionDispose.Call(LoginFormEreConnection.Invoke(this));
        }

        /// <summary>
        /// Runs on a worker thread started from LoginForm_Load; every control update is marshalled
        /// back through ControlInvoke because the browser and text boxes may only be touched on
        /// the UI thread.
        /// </summary>
        private void LoadOtpPage()
        {
            // A failure fetching the HTML goes to AbortOtpRequest. Any later exception reaching
            // the outer handler, such as one from the ControlInvoke call, goes to AbortOtpPage
            // instead.
            try
            {
                string otpCode;
                try
                {
                    otpCode = EreConnectionGetAgreementHtml.Call(LoginFormEreConnection.Invoke(this));
                }
                catch
                {
                    ControlInvoke.Invoke(this, new Fenrorix.Ui.InvokeDelegate(AbortOtpRequest));
                    return;
                }
                // The fetched HTML is captured in otpCode and applied on the UI thread.
                // SetLoginState then sets the input controls' enabled state from the table.
                ControlInvoke.Invoke(this, new Fenrorix.Ui.InvokeDelegate(delegate
                {
                    SetWebBrowserDocumentText.Call(webBrowser, otpCode);
                    SetLoginState(ResourceStrings.GetString(37683), ConstantTable.GetConstant(25460) != 0);
                    txtUserName.Focus();
                }));
            }
            catch
            {
                ControlInvoke.Invoke(this, new Fenrorix.Ui.InvokeDelegate(AbortOtpPage));
            }
        }

        /// <summary>
        /// Differs from AbortOtpPage only in its message resource and DialogResult constant; both
        /// are silenced once effortFinished is set.
        /// </summary>
        private void AbortOtpRequest()
        {
            lock (this)
            {
                if (effortFinished)
                    return;
            }
            MessageBox.Show(this, ResourceStrings.GetString(38783));
            DialogResult = (DialogResult)ConstantTable.GetConstant(12480);
        }

        private void AbortOtpPage()
        {
            lock (this)
            {
                if (effortFinished)
                    return;
            }
            MessageBox.Show(this, ResourceStrings.GetString(38631));
            DialogResult = (DialogResult)ConstantTable.GetConstant(12488);
        }

        /// <summary>
        /// Resets the status and controls, then compares the result's integer value with table
        /// constants in order, and the first match chooses the message. A result that matches none
        /// shows no message. The last three cases share a caption resource and take their buttons
        /// and icon from the table.
        /// </summary>
        private void HandleLoginResult(EreLoginResult loginResult)
        {
            lock (this)
            {
                if (effortFinished)
                    return;
            }
            SetLoginState(ResourceStrings.GetString(38546), ConstantTable.GetConstant(25416) != 0);
            lblLoginStatus.Text = ResourceStrings.GetString(38546);
            if ((int)loginResult == ConstantTable.GetConstant(25420))
            {
                MessageBox.Show(this, ResourceStrings.GetString(79640));
            }
            else if ((int)loginResult == ConstantTable.GetConstant(25424))
            {
                MessageBox.Show(this, ResourceStrings.GetString(80026), ResourceStrings.GetString(1597), (MessageBoxButtons)ConstantTable.GetConstant(25428), (MessageBoxIcon)ConstantTable.GetConstant(25432));
            }
            else if ((int)loginResult == ConstantTable.GetConstant(25436))
            {
                MessageBox.Show(this, ResourceStrings.GetString(80258), ResourceStrings.GetString(1597), (MessageBoxButtons)ConstantTable.GetConstant(25440), (MessageBoxIcon)ConstantTable.GetConstant(25444));
            }
            else if ((int)loginResult == ConstantTable.GetConstant(25448))
            {
                MessageBox.Show(this, ResourceStrings.GetString(80544), ResourceStrings.GetString(1597), (MessageBoxButtons)ConstantTable.GetConstant(25452), (MessageBoxIcon)ConstantTable.GetConstant(25456));
            }
        }

        #endregion Helper Methods

        /// <summary>
        /// Disposes only the designer's components container; the EreConnection is released
        /// separately by ReleaseConnection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control with positions, sizes, names and texts taken from ConstantTable and
        /// ResourceStrings, with layout suspended until the end. AcceptButton makes Enter press
        /// btnLogin, and CancelButton makes Esc press btnOk, which runs KillEffortAndFlow.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.lblLoginStatus = new Label();
            this.txtUserName = new TextBox();
            this.txtPassword = new TextBox();
            this.lblUserName = new Label();
            this.lblPassword = new Label();
            this.btnLogin = new Button();
            this.btnOk = new Button();
            this.checkBox1 = new CheckBox();
            this.pnlBrowser = new Panel();
            this.webBrowser = new WebBrowser();
            this.lblLoginError = new Label();
            this.lblInfo = new Label();
            this.linkLabel1 = new LinkLabel();
            this.lblHint = new Label();
            this.pnlBrowser.SuspendLayout();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = ConstantTable.GetConstant(12000) != 0;
            this.messageLabel.Location = new Point(ConstantTable.GetConstant(12004), ConstantTable.GetConstant(12008));
            this.messageLabel.Name = ResourceStrings.GetString(2162);
            this.messageLabel.Size = new Size(ConstantTable.GetConstant(12012), ConstantTable.GetConstant(12016));
            this.messageLabel.TabIndex = ConstantTable.GetConstant(12020);
            this.messageLabel.Text = ResourceStrings.GetString(37666);
            // 
            // lblLoginStatus
            // 
            this.lblLoginStatus.AutoSize = ConstantTable.GetConstant(12024) != 0;
            this.lblLoginStatus.Location = new Point(ConstantTable.GetConstant(12028), ConstantTable.GetConstant(12032));
            this.lblLoginStatus.Name = ResourceStrings.GetString(9687);
            this.lblLoginStatus.Size = new Size(ConstantTable.GetConstant(12036), ConstantTable.GetConstant(12040));
            this.lblLoginStatus.TabIndex = ConstantTable.GetConstant(12044);
            this.lblLoginStatus.Text = ResourceStrings.GetString(37683);
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new Point(ConstantTable.GetConstant(12048), ConstantTable.GetConstant(12052));
            this.txtUserName.Name = ResourceStrings.GetString(37766);
            this.txtUserName.Size = new Size(ConstantTable.GetConstant(12056), ConstantTable.GetConstant(12060));
            this.txtUserName.TabIndex = ConstantTable.GetConstant(12064);
            this.txtUserName.TextChanged += new EventHandler(this.txtUserName_TextChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(ConstantTable.GetConstant(12068), ConstantTable.GetConstant(12072));
            this.txtPassword.Name = ResourceStrings.GetString(10911);
            this.txtPassword.PasswordChar = (char)ConstantTable.GetConstant(12076);
            this.txtPassword.Size = new Size(ConstantTable.GetConstant(12080), ConstantTable.GetConstant(12084));
            this.txtPassword.TabIndex = ConstantTable.GetConstant(12088);
            this.txtPassword.TextChanged += new EventHandler(this.txtPassword_TextChanged);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = ConstantTable.GetConstant(12092) != 0;
            this.lblUserName.Location = new Point(ConstantTable.GetConstant(12096), ConstantTable.GetConstant(12100));
            this.lblUserName.Name = ResourceStrings.GetString(2925);
            this.lblUserName.Size = new Size(ConstantTable.GetConstant(12104), ConstantTable.GetConstant(12108));
            this.lblUserName.TabIndex = ConstantTable.GetConstant(12112);
            this.lblUserName.Text = ResourceStrings.GetString(37793);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = ConstantTable.GetConstant(12116) != 0;
            this.lblPassword.Location = new Point(ConstantTable.GetConstant(12120), ConstantTable.GetConstant(12124));
            this.lblPassword.Name = ResourceStrings.GetString(10078);
            this.lblPassword.Size = new Size(ConstantTable.GetConstant(12128), ConstantTable.GetConstant(12132));
            this.lblPassword.TabIndex = ConstantTable.GetConstant(12136);
            this.lblPassword.Text = ResourceStrings.GetString(37812);
            // 
            // btnLogin
            // 
            this.btnLogin.Anchor = (AnchorStyles)ConstantTable.GetConstant(12140);
            this.btnLogin.Enabled = ConstantTable.GetConstant(12144) != 0;
            this.btnLogin.Location = new Point(ConstantTable.GetConstant(12148), ConstantTable.GetConstant(12152));
            this.btnLogin.Name = ResourceStrings.GetString(37851);
            this.btnLogin.Size = new Size(ConstantTable.GetConstant(12156), ConstantTable.GetConstant(12160));
            this.btnLogin.TabIndex = ConstantTable.GetConstant(12164);
            this.btnLogin.Text = ResourceStrings.GetString(37874);
            this.btnLogin.UseVisualStyleBackColor = ConstantTable.GetConstant(12168) != 0;
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = (AnchorStyles)ConstantTable.GetConstant(12172);
            this.btnOk.DialogResult = (DialogResult)ConstantTable.GetConstant(12176);
            this.btnOk.Location = new Point(ConstantTable.GetConstant(12180), ConstantTable.GetConstant(12184));
            this.btnOk.Name = ResourceStrings.GetString(2589);
            this.btnOk.Size = new Size(ConstantTable.GetConstant(12188), ConstantTable.GetConstant(12192));
            this.btnOk.TabIndex = ConstantTable.GetConstant(12196);
            this.btnOk.Text = ResourceStrings.GetString(2614);
            this.btnOk.UseVisualStyleBackColor = ConstantTable.GetConstant(12200) != 0;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = (AnchorStyles)ConstantTable.GetConstant(12204);
            this.checkBox1.AutoSize = ConstantTable.GetConstant(12208) != 0;
            this.checkBox1.Location = new Point(ConstantTable.GetConstant(12212), ConstantTable.GetConstant(12216));
            this.checkBox1.Name = ResourceStrings.GetString(37887);
            this.checkBox1.Size = new Size(ConstantTable.GetConstant(12220), ConstantTable.GetConstant(12224));
            this.checkBox1.TabIndex = ConstantTable.GetConstant(12228);
            this.checkBox1.Text = ResourceStrings.GetString(37914);
            this.checkBox1.UseVisualStyleBackColor = ConstantTable.GetConstant(12232) != 0;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // pnlBrowser
            // 
            this.pnlBrowser.BorderStyle = (BorderStyle)ConstantTable.GetConstant(12236);
            this.pnlBrowser.Controls.Add(this.webBrowser);
            this.pnlBrowser.Location = new Point(ConstantTable.GetConstant(12240), ConstantTable.GetConstant(12244));
            this.pnlBrowser.Name = ResourceStrings.GetString(37987);
            this.pnlBrowser.Size = new Size(ConstantTable.GetConstant(12248), ConstantTable.GetConstant(12252));
            this.pnlBrowser.TabIndex = ConstantTable.GetConstant(12256);
            // 
            // webBrowser
            // 
            this.webBrowser.Anchor = (AnchorStyles)ConstantTable.GetConstant(12260);
            this.webBrowser.Location = new Point(ConstantTable.GetConstant(12264), ConstantTable.GetConstant(12268));
            this.webBrowser.MinimumSize = new Size(ConstantTable.GetConstant(12272), ConstantTable.GetConstant(12276));
            this.webBrowser.Name = ResourceStrings.GetString(38030);
            this.webBrowser.Size = new Size(ConstantTable.GetConstant(12280), ConstantTable.GetConstant(12284));
            this.webBrowser.TabIndex = ConstantTable.GetConstant(12288);
            // 
            // lblLoginError
            // 
            this.lblLoginError.Location = new Point(ConstantTable.GetConstant(12292), ConstantTable.GetConstant(12296));
            this.lblLoginError.Name = ResourceStrings.GetString(4037);
            this.lblLoginError.Size = new Size(ConstantTable.GetConstant(12300), ConstantTable.GetConstant(12304));
            this.lblLoginError.TabIndex = ConstantTable.GetConstant(12308);
            this.lblLoginError.Text = ResourceStrings.GetString(38063);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = ConstantTable.GetConstant(12312) != 0;
            this.lblInfo.ForeColor = Color.FromArgb(ConstantTable.GetConstant(12316), ConstantTable.GetConstant(12320), ConstantTable.GetConstant(12324));
            this.lblInfo.Location = new Point(ConstantTable.GetConstant(12328), ConstantTable.GetConstant(12332));
            this.lblInfo.Name = ResourceStrings.GetString(38080);
            this.lblInfo.Size = new Size(ConstantTable.GetConstant(12336), ConstantTable.GetConstant(12340));
            this.lblInfo.TabIndex = ConstantTable.GetConstant(12344);
            this.lblInfo.Text = ResourceStrings.GetString(38139);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = ConstantTable.GetConstant(12348) != 0;
            this.linkLabel1.Location = new Point(ConstantTable.GetConstant(12352), ConstantTable.GetConstant(12356));
            this.linkLabel1.Name = ResourceStrings.GetString(38206);
            this.linkLabel1.Size = new Size(ConstantTable.GetConstant(12360), ConstantTable.GetConstant(12364));
            this.linkLabel1.TabIndex = ConstantTable.GetConstant(12368);
            this.linkLabel1.TabStop = ConstantTable.GetConstant(12372) != 0;
            this.linkLabel1.Text = ResourceStrings.GetString(38269);
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lblHint
            // 
            this.lblHint.AutoSize = ConstantTable.GetConstant(12376) != 0;
            this.lblHint.Location = new Point(ConstantTable.GetConstant(12380), ConstantTable.GetConstant(12384));
            this.lblHint.Name = ResourceStrings.GetString(38290);
            this.lblHint.Size = new Size(ConstantTable.GetConstant(12388), ConstantTable.GetConstant(12392));
            this.lblHint.TabIndex = ConstantTable.GetConstant(12396);
            this.lblHint.Text = ResourceStrings.GetString(38345);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new SizeF(ConstantTable.GetSingle(12400), ConstantTable.GetSingle(12404));
            this.AutoScaleMode = (AutoScaleMode)ConstantTable.GetConstant(12408);
            this.CancelButton = this.btnOk;
            this.ClientSize = new Size(ConstantTable.GetConstant(12412), ConstantTable.GetConstant(12416));
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblLoginError);
            this.Controls.Add(this.pnlBrowser);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblLoginStatus);
            this.Controls.Add(this.messageLabel);
            this.FormBorderStyle = (FormBorderStyle)ConstantTable.GetConstant(12420);
            this.MaximizeBox = ConstantTable.GetConstant(12424) != 0;
            this.MinimizeBox = ConstantTable.GetConstant(12428) != 0;
            this.Name = ResourceStrings.GetString(38414);
            this.SizeGripStyle = (SizeGripStyle)ConstantTable.GetConstant(12432);
            this.StartPosition = (FormStartPosition)ConstantTable.GetConstant(12436);
            this.Text = ResourceStrings.GetString(38439);
            this.FormClosed += new FormClosedEventHandler(this.LoginForm_FormClosed);
            this.Load += new EventHandler(this.LoginForm_Load);
            this.Shown += new EventHandler(this.LoginForm_Shown);
            this.pnlBrowser.ResumeLayout(ConstantTable.GetConstant(12440) != 0);
            this.ResumeLayout(ConstantTable.GetConstant(12444) != 0);
            this.PerformLayout();
        }
    }
}
