using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Fenrorix.Converter;
using Fenrorix.Ui;
using HtmlRenderer;
using Wizard.UI;

namespace App
{
	public class GoogleAuthPage : InternalWizardPage
	{
		private const string GoogleClientIdUri = "YOUR_CLIENT_ID.apps.googleusercontent.com";

		private GoogleVoiceEmailPage emailPage;
		private string googleRefreshToken;

		public GoogleAuthPage (GoogleVoiceEmailPage emailPage) {
			this.emailPage = emailPage;
			InitializeComponent ();
		}

		public string GoogleRefreshToken {
			get { return googleRefreshToken; }
			private set { googleRefreshToken = value; }
		}

		public override void OnSetActive (CancelEventArgs e) {
			SetWizardButtons (WizardButtons.Next);

			escapeUrl.Text = Resources.CredentialsPaneGoogleEscapeUrl;

			// Generate the Auth URL here instead of the button click event so
			// we can preload the webBrowser.
			var url = GoogleOAuth.MakeAuthRequestUrl (GoogleClientIdUri, Resources.GoogleOAuthEndpoint, emailPage.GoogleVoiceEmail);

			browserControl.Navigate (url);
		}

		private void DocumentCompleted (object sender, WebBrowserDocumentCompletedEventArgs e) {
			var state = new TokenExchangeState ();
			state.Page = this;

			// Check the title of the document being displayed. If it is the approval
			// page, then get the credentials.
			var documentTitle = browserControl.DocumentTitle;

			// The redirect result page carries the authorization code in its title after the
			// redirect prefix; any other page means the user is still signing in.
			if (!documentTitle.StartsWith (Resources.GoogleRedirectUri)) {
				instructions.Text = Resources.CredentialsPaneGoogleEscapeUrlWait;
			} else {
				// Only the part after the prefix is sent to the exchange; an empty remainder is
				// still passed on.
				state.Token = documentTitle.Substring (Resources.GoogleRedirectUri.Length);

				// Replacing the page fires DocumentCompleted again, but the wait page's title does
				// not start with the redirect prefix, so no second exchange starts.
				browserControl.DocumentText = Resources.GoogleAuthWaitHtml;

				// Get the oauth token on a non-ui thread.
				var thread = new Thread (state.RunTokenExchange);
				thread.Name = Resources.GoogleTokenThreadName;
				thread.Start ();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Carries the code and owning page onto the worker thread.
		/// </summary>
		private sealed class TokenExchangeState
		{
			public string Token;
			public GoogleAuthPage Page;

			internal void RunTokenExchange () {
				var completion = new CompletionState ();
				completion.State = this;
				completion.Succeeded = false;

				try {
					// Runs off the UI thread; the property is set only when the exchange returns
					// without throwing.
					Page.GoogleRefreshToken = GoogleOAuth.ExchangeCodeForRefreshToken (Token);
					completion.Succeeded = true;
				} catch (Exception exception) {
					// Failures are logged and reported through the completion dialog rather than
					// rethrown, so the thread never dies with an unhandled exception.
					Program.Logger.Log (exception, false);
				}

				// Touching the page's controls must happen on the UI thread, so the result is
				// marshalled back before any MessageBox or control update.
				UiThread.Invoke (new InvokeDelegate (completion.ApplyExchangeResult));
			}
		}

		/// <summary>
		/// Carries the exchange outcome back to the UI thread.
		/// </summary>
		private sealed class CompletionState
		{
			public bool Succeeded;
			public TokenExchangeState State;

			internal void ApplyExchangeResult () {
				if (Succeeded) {
					State.Page.SetWizardButtons (WizardButtons.Next);
					var result = MessageBox.Show (Resources.OAuthSuccessMessage);

					State.Page.browserControl.DocumentText = Resources.OAuthSuccessHtml;
					State.Page.instructions.Text = Resources.OAuthEscapeUrlDone;
				} else {
					MessageBox.Show (State.Page, Resources.OAuthError, Resources.OAuthErrorCaption);

					State.Page.browserControl.DocumentText = Resources.OAuthFailedHtml;
				}
			}
		}

		#region Private Variables

		HtmlLabel escapeUrl;
		WebBrowser browserControl;
		Label instructions;
		Panel panel1;
		private IContainer components = null;

		#endregion

		#region Windows Form Designer generated code
		
		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.escapeUrl = new HtmlRenderer.HtmlLabel();
			this.browserControl = new System.Windows.Forms.WebBrowser();
			this.instructions = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			base.SuspendLayout();

			// Banner
			this.Banner.Size = new System.Drawing.Size(608, 59);
			this.Banner.Subtitle = Resources.GoogleAuthBannerSubtitle;
			this.Banner.Title = Resources.GoogleAuthBannerTitle;
			// 
			// escapeUrl
			// 
			this.escapeUrl.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.escapeUrl.AutoSize = false;
			this.escapeUrl.BackColor = System.Drawing.Color.RoyalBlue;
			this.escapeUrl.BaseStylesheet = null;
			this.escapeUrl.Location = new System.Drawing.Point(328, 65);
			this.escapeUrl.Name = "escapeUrl";
			this.escapeUrl.Size = new System.Drawing.Size(278, 28);
			this.escapeUrl.TabIndex = 9;
			this.escapeUrl.Text = Resources.CredentialsPaneGoogleEscapeUrl;
			// 
			// browserControl
			// 
			this.browserControl.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.browserControl.Location = new System.Drawing.Point(0, 116);
			this.browserControl.MinimumSize = new System.Drawing.Size(20, 20);
			this.browserControl.Name = "browserControl";
			this.browserControl.Size = new System.Drawing.Size(600, 300);
			this.browserControl.TabIndex = 0;
			this.browserControl.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.DocumentCompleted);
			// 
			// instructions
			// 
			this.instructions.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.instructions.AutoSize = true;
			this.instructions.Location = new System.Drawing.Point(8, 65);
			this.instructions.Name = "instructions";
			this.instructions.Size = new System.Drawing.Size(252, 444);
			this.instructions.TabIndex = 8;
			this.instructions.Text = Resources.GoogleAuthInstructions;
			// 
			// panel1
			// 
			this.panel1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.browserControl);
			this.panel1.Location = new System.Drawing.Point(0, 116);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(600, 311);
			this.panel1.TabIndex = 10;
			// 
			// InternalGoogleLoginPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.RoyalBlue;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.instructions);
			this.Controls.Add(this.escapeUrl);
			this.Name = "InternalGoogleLoginPage";
			this.Size = new System.Drawing.Size(608, 502);
			this.Controls.SetChildIndex(this.Banner, 0);
			this.Controls.SetChildIndex(this.escapeUrl, 1);
			this.Controls.SetChildIndex(this.instructions, 2);
			this.Controls.SetChildIndex(this.panel1, 3);
			this.panel1.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		#endregion
	}
}
