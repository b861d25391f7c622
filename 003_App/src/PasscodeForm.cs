/*
 * A modal dialog that collects a temporary passcode, sends it to the server through EreConnection
 * off the UI thread, and reports the outcome through the TempPasscodeSuccessful, AccountLocked and
 * ConfigureFullyAutomatedModeClicked properties and DialogResult. Submitting checks the input,
 * disables the input controls and hands a PasscodeSubmitter to Util.StartThread. That worker calls
 * SubmitOneTimePassword and uses Invoke to run one OnUi_ handler on the UI thread. The resend link
 * follows the same pattern through OnThread_SendOtpSubmitNotifyRecord. Each OnUi_ handler first
 * reads m_bCancelConfigureFullyAutomatedModeClicked under lock(this) and returns early when it is
 * true.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Fenrorix;

namespace App
{
    internal partial class PasscodeForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read under lock(this) by every OnUi_ handler; when true they skip messages and leave
        /// DialogResult unchanged.
        /// </summary>
        bool m_bCancelConfigureFullyAutomatedModeClicked;
        /// <summary>
        /// Set to true only in OnUi_AccountLocked, inside the same lock that guards the cancel
        /// flag.
        /// </summary>
        bool m_bEncounteredPasscodeFailure;
        /// <summary>
        /// Shared with worker threads: PasscodeSubmitter reaches it through its owner reference.
        /// </summary>
        private EreConnection _EreConnection;

        /// <summary>
        /// Hides the backing fields from debugger variable windows; their values still show through
        /// the public properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _TempPasscodeSuccessful;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _ConfigureFullyAutomatedModeClicked;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _AccountLocked;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Control declarations

        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.TextBox TemporaryPasscodeTextBox;
        private System.Windows.Forms.Button SubmitButton;
        private System.Windows.Forms.Button ConfigureFullyAutomatedModeButton;
        private System.Windows.Forms.Label detailLabel;
        private System.Windows.Forms.LinkLabel IDontReceivedPasscodeLinkLabel;
        private System.Windows.Forms.Label LabelText_NotLockedOrError;
        private HtmlRenderer.HtmlLabel LabelText_SendingNew;

        /// <summary>
        /// The click handler does not look at the href, so any link in this markup triggers a
        /// resend.
        /// </summary>
        private const string LabelText_SendNewPasscodeHtml = "<span style=\"font: Microsoft Sans Serif 8.25pt;\">Didn't receive a text with your temporary passcode?  Click <a href=\"sendNew\">here</a> to send a new passcode.</span>";
        /// <summary>
        /// Has no link, so a second resend cannot be started while one is running.
        /// </summary>
        private const string LabelText_RequestingNewPasscodeHtml = "<span style=\"font: Microsoft Sans Serif 8.25pt;\">Requesting new passcode</span>";

        #endregion

        /// <summary>
        /// Enter triggers SubmitButton (AcceptButton), and Escape triggers
        /// ConfigureFullyAutomatedModeButton (CancelButton). That button also has
        /// DialogResult.Cancel, so clicking it closes the dialog after its Click handler runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.TemporaryPasscodeTextBox = new System.Windows.Forms.TextBox();
            this.ConfigureFullyAutomatedModeButton = new System.Windows.Forms.Button();
            this.SubmitButton = new System.Windows.Forms.Button();
            this.detailLabel = new System.Windows.Forms.Label();
            this.IDontReceivedPasscodeLinkLabel = new System.Windows.Forms.LinkLabel();
            this.LabelText_NotLockedOrError = new System.Windows.Forms.Label();
            this.LabelText_SendingNew = new HtmlRenderer.HtmlLabel();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new System.Drawing.Point(8, 16);
            this.messageLabel.Name = "PleaseEnterTemporaryPasscodeLabel";
            this.messageLabel.Size = new System.Drawing.Size(278, 13);
            this.messageLabel.TabIndex = 2;
            this.messageLabel.Text = "Please enter the temporary passcode that was sent to you by text.";
            // 
            // TemporaryPasscodeTextBox
            // 
            this.TemporaryPasscodeTextBox.Location = new System.Drawing.Point(8, 32);
            this.TemporaryPasscodeTextBox.Name = "TemporaryPasscodeTextBox";
            this.TemporaryPasscodeTextBox.Size = new System.Drawing.Size(215, 20);
            this.TemporaryPasscodeTextBox.TabIndex = 0;
            this.TemporaryPasscodeTextBox.TextChanged += new System.EventHandler(this.TemporaryPasscodeTextBox_TextChanged);
            // 
            // ConfigureFullyAutomatedModeButton
            //
            this.ConfigureFullyAutomatedModeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ConfigureFullyAutomatedModeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ConfigureFullyAutomatedModeButton.Location = new System.Drawing.Point(150, 114);
            this.ConfigureFullyAutomatedModeButton.Name = "ConfigureFullyAutomatedModeButton";
            this.ConfigureFullyAutomatedModeButton.Size = new System.Drawing.Size(150, 23);
            this.ConfigureFullyAutomatedModeButton.TabIndex = 1;
            this.ConfigureFullyAutomatedModeButton.Text = "&Configure Fully Automated Mode";
            this.ConfigureFullyAutomatedModeButton.UseVisualStyleBackColor = true;
            this.ConfigureFullyAutomatedModeButton.Click += new System.EventHandler(this.ConfigureFullyAutomatedModeButton_Click);
            // 
            // SubmitButton
            // 
            this.SubmitButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.SubmitButton.Location = new System.Drawing.Point(50, 114);
            this.SubmitButton.Name = "SubmitButton";
            this.SubmitButton.Size = new System.Drawing.Size(75, 23);
            this.SubmitButton.TabIndex = 0;
            this.SubmitButton.Text = "&Submit";
            this.SubmitButton.UseVisualStyleBackColor = true;
            this.SubmitButton.Click += new System.EventHandler(this.OnClick_Submit);
            //
            // detailLabel
            //
            this.detailLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.detailLabel.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.detailLabel.Location = new System.Drawing.Point(13, 64);
            this.detailLabel.Name = "AlreadyHaveAPasscodeLabel";
            this.detailLabel.Size = new System.Drawing.Size(94, 13);
            this.detailLabel.TabIndex = 8;
            this.detailLabel.Text = "Already have a passcode? Please enter it here:";
            // 
            // IDontReceivedPasscodeLinkLabel
            // 
            this.IDontReceivedPasscodeLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.IDontReceivedPasscodeLinkLabel.AutoSize = true;
            this.IDontReceivedPasscodeLinkLabel.Location = new System.Drawing.Point(13, 89);
            this.IDontReceivedPasscodeLinkLabel.Name = "IDontReceivedPasscodeLinkLabel";
            this.IDontReceivedPasscodeLinkLabel.Size = new System.Drawing.Size(94, 13);
            this.IDontReceivedPasscodeLinkLabel.TabIndex = 7;
            this.IDontReceivedPasscodeLinkLabel.TabStop = true;
            this.IDontReceivedPasscodeLinkLabel.Text = "I didn\'t receive a passcode yet, or mine has expired";
            this.IDontReceivedPasscodeLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.IDontReceivedPasscodeLinkLabel_LinkClicked);
            // 
            // LabelText_NotLockedOrError
            // 
            this.LabelText_NotLockedOrError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.LabelText_NotLockedOrError.AutoSize = true;
            this.LabelText_NotLockedOrError.Location = new System.Drawing.Point(8, 157);
            this.LabelText_NotLockedOrError.Name = "LabelText_NotLockedOrError";
            this.LabelText_NotLockedOrError.Size = new System.Drawing.Size(254, 32);
            this.LabelText_NotLockedOrError.TabIndex = 6;
            this.LabelText_NotLockedOrError.Text = "Not seeing your card data get converted to your new format?\r\nTo get support disco" +
                "ver why, please send us your Fenrorix diagnostic (our Support team will walk yo" +
                "u through this).";
            // 
            // LabelText_SendingNew
            // 
            this.LabelText_SendingNew.AutoSize = true;
            this.LabelText_SendingNew.BackColor = System.Drawing.Color.Transparent;
            this.LabelText_SendingNew.BaseStylesheet = null;
            this.LabelText_SendingNew.Location = new System.Drawing.Point(13, 114);
            this.LabelText_SendingNew.Name = "LabelText_SendingNew";
            this.LabelText_SendingNew.Size = new System.Drawing.Size(38, 136);
            this.LabelText_SendingNew.TabIndex = 5;
            this.LabelText_SendingNew.Text = "<span style=\"font: Microsoft Sans Serif 8.25pt;\">Didn\'t receive a text with your t" +
                "emporary passcode?  Click <a href=\"sendNew\">here</a> to send a new passcode.</spa" +
                "n>";
            // 
            // PasscodeForm
            // 
            this.AcceptButton = this.SubmitButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.ConfigureFullyAutomatedModeButton;
            this.ClientSize = new System.Drawing.Size(310, 145);
            this.Controls.Add(this.LabelText_SendingNew);
            this.Controls.Add(this.LabelText_NotLockedOrError);
            this.Controls.Add(this.IDontReceivedPasscodeLinkLabel);
            this.Controls.Add(this.detailLabel);
            this.Controls.Add(this.ConfigureFullyAutomatedModeButton);
            this.Controls.Add(this.SubmitButton);
            this.Controls.Add(this.TemporaryPasscodeTextBox);
            this.Controls.Add(this.messageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TempPasscodeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Translator for your data";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new System.EventHandler(this.PasscodeForm_Load);
            this.Shown += new System.EventHandler(this.OnShown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Fields are set before InitializeComponent, so they hold their values before any
        /// designer-wired handler can fire.
        /// </summary>
        public PasscodeForm(EreConnection ereConnection)
        {
            m_bEncounteredPasscodeFailure = false;
            m_bCancelConfigureFullyAutomatedModeClicked = false;
            components = null;

            _EreConnection = ereConnection;
            TempPasscodeSuccessful = false;

            InitializeComponent();
        }

        /// <summary>
        /// Gets whether or not the temporary passcode was accepted.
        /// </summary>
        public bool TempPasscodeSuccessful
        {
            // The setters are private, but the nested PasscodeSubmitter can still call them
            // because it is nested in this class.
            get { return this._TempPasscodeSuccessful; }
            private set { this._TempPasscodeSuccessful = value; }
        }

        public bool ConfigureFullyAutomatedModeClicked
        {
            get { return this._ConfigureFullyAutomatedModeClicked; }
            private set { this._ConfigureFullyAutomatedModeClicked = value; }
        }

        public bool AccountLocked
        {
            get { return this._AccountLocked; }
            private set { this._AccountLocked = value; }
        }

        /// <summary>
        /// The designer sets the same link text, so this assignment restores it on every load. The
        /// form font is an ambient property, so child controls without their own font take
        /// MessageBoxFont.
        /// </summary>
        private void PasscodeForm_Load(object sender, EventArgs e)
        {
            AccountLocked = false;
            ConfigureFullyAutomatedModeClicked = false;

            LabelText_SendingNew.Text = LabelText_SendNewPasscodeHtml;
            Font = SystemFonts.MessageBoxFont;

            // register the event handler for link to resend passcode
            LabelText_SendingNew.LinkClicked += new EventHandler<HtmlRenderer.Entities.HtmlLinkClickedEventArgs>(OnClick_SendNewOtp);
        }

        /// <summary>
        /// User wishes to receive a new temporary passcode.
        /// </summary>
        private void OnClick_SendNewOtp(object sender, HtmlRenderer.Entities.HtmlLinkClickedEventArgs e)
        {
            LabelText_SendingNew.Text = LabelText_RequestingNewPasscodeHtml;
            // The input stays disabled until OnUi_NewPasscodeRequested re-enables it. If the
            // request fails, the dialog closes instead.
            SetButtonEnabledStatus(false);

            Fenrorix.Util.Util.StartThread("SendOtpSubmitNotifyRecord", OnThread_SendOtpSubmitNotifyRecord);
        }

        private void OnClick_Submit(object sender, EventArgs e)
        {
            // Captures the trimmed text here, so the worker never reads the TextBox from another
            // thread.
            PasscodeSubmitter temp = new PasscodeSubmitter();
            temp.owner = this;
            temp.passcode = TemporaryPasscodeTextBox.Text.Trim();
            // Whitespace-only input trims to "", so it gets this message and nothing is sent.
            if (temp.passcode == "")
            {
                DialogResult iV = MessageBox.Show(this, "Please enter your passcode.");
            }
            else
            {
                // Set to true if any character is not a digit. For example, "12a456" sets it, and
                // the length check below also catches "12345".
                bool bIs6DigitCheckIsEmail = false;
                string sPasscode = temp.passcode;
                for (int i = 0; i < sPasscode.Length; i += 1)
                {
                    char cCur = sPasscode[i];
                    if (char.IsDigit(cCur) == false)
                        bIs6DigitCheckIsEmail = true;
                }
                if (temp.passcode.Length != 6 || bIs6DigitCheckIsEmail == true)
                {
                    DialogResult iV = MessageBox.Show("Suspect your passcode is the wrong length.  It's not 6 digits." + "\r\n" + "Would you still like to submit?", "Submit a passcode", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering No returns with the controls still enabled, so the user can edit
                    // the passcode.
                    if (iV == DialogResult.No) return;
                }
                // Things look okay
                SetButtonEnabledStatus(false);
                LabelText_SendingNew.Text = "<span style=\"font: Microsoft Sans Serif 8.25pt;\">Submitting passcode</span>";
                Fenrorix.Util.Util.StartThread("SendOTPSubmitNotifyRecord", temp.SubmitPasscode);
            }
        }

        /// <summary>
        /// Only touches Submit and the TextBox; the other button and both links stay usable during
        /// requests.
        /// </summary>
        private void SetButtonEnabledStatus(bool bIsEnabled)
        {
            SubmitButton.Enabled = bIsEnabled;
            TemporaryPasscodeTextBox.Enabled = bIsEnabled;
        }

        /// <summary>
        /// The button's DialogResult is Cancel, so the form closes after this handler returns.
        /// </summary>
        private void ConfigureFullyAutomatedModeButton_Click(object sender, EventArgs e)
        {
            CancelPasscodeRequest();
        }

        /// <summary>
        /// Returns the untrimmed text, which can differ from the value that was actually submitted.
        /// </summary>
        public string PasscodeText
        {
            get
            {
                return TemporaryPasscodeTextBox.Text;
            }
        }

        private void TemporaryPasscodeTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateSubmitButtonEnabled();
        }

        /// <summary>
        /// Whitespace-only text enables Submit; OnClick_Submit's empty check handles that case.
        /// </summary>
        private void UpdateSubmitButtonEnabled()
        {
            SubmitButton.Enabled = TemporaryPasscodeTextBox.Text != "";
        }

        /// <summary>
        /// Runs on every close, whether by success, lockout, error or button. A button click
        /// therefore reaches CancelPasscodeRequest twice.
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            CancelPasscodeRequest();
        }

        // Did not receive text or code expired
        private void IDontReceivedPasscodeLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The dialog closes with Retry, and ConfigureFullyAutomatedModeClicked reports true to
            // the caller for this path.
            this._EreConnection.OpenSupportWebpage();

            this.ConfigureFullyAutomatedModeClicked = true;
            this.DialogResult = DialogResult.Retry;
        }

        private void OnShown(object sender, EventArgs e)
        {
            // Brings the dialog to the front when it first appears.
            NativeMethods.SetForegroundWindow(this.Handle);
        }

        /// <summary>
        /// Any exception is logged and routed to the failure handler. The success handler runs
        /// whenever InitiateResendOTP returns without throwing, whatever it returns.
        /// </summary>
        private void OnThread_SendOtpSubmitNotifyRecord()
        {
            try
            {
                bool bSent = _EreConnection.InitiateResendOTP(null);
                // Invoke blocks this thread until the handler finishes on the UI thread.
                Invoke(new Fenrorix.Ui.InvokeDelegate(OnUi_NewPasscodeRequested));
            }
            catch (Exception exc)
            {
                Fenrorix.Common.Logger.Log(exc, false);
                Invoke(new Fenrorix.Ui.InvokeDelegate(OnUi_NewPasscodeRequestFailed));
            }
        }

        private void OnUi_NewPasscodeRequested()
        {
            LabelText_SendingNew.Text = LabelText_SendNewPasscodeHtml;
            SetButtonEnabledStatus(true);
        }

        private void OnUi_NewPasscodeRequestFailed()
        {
            // The lock covers only the flag check; the modal MessageBox runs after it is released.
            lock (this)
            {
                if (m_bCancelConfigureFullyAutomatedModeClicked)
                    return;
            }
            MessageBox.Show(this, "An error occurred while contacting the server. Please try again later.");
            // Setting DialogResult closes the modal dialog with Cancel.
            DialogResult = DialogResult.Cancel;
        }

        private void OnUi_PasscodeAccepted()
        {
            // Updated before the flag check, so the label shows acceptance even when the handler
            // returns early.
            LabelText_SendingNew.Text = "<span style=\"font: Microsoft Sans Serif 8.25pt;\">Passcode accepted</span>";
            lock (this)
            {
                if (m_bCancelConfigureFullyAutomatedModeClicked)
                    return;
            }
            DialogResult iV = MessageBox.Show(this, "Your passcode has been accepted.", "Submit a passcode", MessageBoxButtons.OK, MessageBoxIcon.Information);
            SetButtonEnabledStatus(false);
            DialogResult = DialogResult.OK;
        }

        private void OnUi_AccountLocked()
        {
            lock (this)
            {
                if (m_bCancelConfigureFullyAutomatedModeClicked)
                    return;
                m_bEncounteredPasscodeFailure = true;
            }
            // Lockout closes with Cancel, as a server error does; callers tell the two apart by
            // AccountLocked.
            AccountLocked = true;
            DialogResult = DialogResult.Cancel;
        }

        private void OnUi_PasscodeRejected()
        {
            // Restores the resend link and, after the message, re-enables the input so the user
            // can retry.
            LabelText_SendingNew.Text = LabelText_SendNewPasscodeHtml;
            lock (this)
            {
                if (m_bCancelConfigureFullyAutomatedModeClicked)
                    return;
            }
            DialogResult iV = MessageBox.Show(this, "The passcode you entered is incorrect. Please try again.");
            SetButtonEnabledStatus(true);
        }

        private void OnUi_PasscodeSubmitFailed()
        {
            lock (this)
            {
                if (m_bCancelConfigureFullyAutomatedModeClicked)
                    return;
            }
            DialogResult iV = MessageBox.Show(this, "An error occurred while contacting the server. Please try again later.");
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Carries one submission's passcode and form to the worker thread; as a nested class it
        /// can use the form's private members.
        /// </summary>
        private sealed class PasscodeSubmitter
        {
            public string passcode;
            public PasscodeForm owner;

            internal void SubmitPasscode()
            {
                try
                {
                    EreConnection.SubmitOneTimePasswordResult iOutcome = owner._EreConnection.SubmitOneTimePassword(passcode, null);
                    if (iOutcome == EreConnection.SubmitOneTimePasswordResult.Successful)
                    {
                        // Set on the worker before Invoke, so it is already true when
                        // OnUi_PasscodeAccepted closes the dialog with OK.
                        owner.TempPasscodeSuccessful = true;
                        owner.Invoke(new Fenrorix.Ui.InvokeDelegate(owner.OnUi_PasscodeAccepted));
                    }
                    else if (iOutcome == EreConnection.SubmitOneTimePasswordResult.AccountLocked)
                    {
                        owner.Invoke(new Fenrorix.Ui.InvokeDelegate(owner.OnUi_AccountLocked));
                    }
                    else
                    {
                        // Any outcome other than Successful or AccountLocked is treated as a wrong
                        // passcode.
                        owner.Invoke(new Fenrorix.Ui.InvokeDelegate(owner.OnUi_PasscodeRejected));
                    }
                }
                catch (Exception exc)
                {
                    Fenrorix.Common.Logger.Log(exc, false);
                    // Exceptions thrown by the Invoke calls above also land here and are routed to
                    // the failure handler.
                    owner.Invoke(new Fenrorix.Ui.InvokeDelegate(owner.OnUi_PasscodeSubmitFailed));
                }
            }
        }
    }
}
