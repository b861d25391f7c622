/*
 * Collects a temporary passcode and lets the wizard advance only when the main form accepts it.
 * When Next is pressed, ValidatePasscode passes the entered text to
 * Program.MainForm.ResolveCommand and runs one outcome handler through Invoke: success sets
 * TempPasscodeSuccessful, while rejection or an exception shows a message box. Each handler checks
 * pageClosing under a lock on the page before acting.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Fenrorix.Ui;
using Wizard.UI;
using static App.GlobalStaticMembers;
using Fenrorix.Converter.LanguageResources;

namespace App
{
	public partial class PasscodeWizardPage : InternalWizardPage
	{
		private bool showLogoForPassword = false;
		/// <summary>
		/// When true, every outcome handler returns early, so no message appears and the success
		/// flag is not set.
		/// </summary>
		private bool pageClosing = false;

		#region Constructors

		public PasscodeWizardPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// When the passcode is entered, this becomes true/
		/// </summary>
		public bool TempPasscodeSuccessful
		{
			get;
			// Only DoSuccessfulResolve sets it, and only to true.
			private set;
		}

		#endregion Constructors

		#region Event Handlers

		/// <summary>
		/// Called when the page is about to become active.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SetupWizardPageOnPageChanging(object sender, CancelEventArgs e)
		{
			EnsureDefaultControls();
		}

		private void EnsureDefaultControls()
		{
			bool showLogoOnEnterTempPasscodePage = (GlobalStaticMembers.ShowLogoOnEnterTempPasscodePage == 1);
			// When the setting is not 1, the page's buttons are left unchanged.
			if (showLogoOnEnterTempPasscodePage)
				EnableControlsForWizardPage(this, (WizardButtons)GlobalStaticMembers.WizardPageShowLogoLogoPageButtonSetting);
		}

		/// <summary>
		/// When they click next, we need to do some work.
		/// </summary>
		/// <param name="e"></param>
		public override void OnWizardNext(WizardPageEventArgs e)
		{
			if (ValidatePasscode())
			{
				base.OnWizardNext(e);
				return;
			}

			// Cancelling keeps the wizard on this page so the user can try another passcode.
			e.Cancel = true;
		}

		public bool ValidatePasscode()
		{
			try
			{
				if (Program.MainForm.ResolveCommand(txtPasscode.Text))
				{
					// Invoke runs the handler synchronously, so TempPasscodeSuccessful is already
					// updated when it is returned below.
					Invoke(new InvokeDelegate(DoSuccessfulResolve));
				}
				else
					Invoke(new InvokeDelegate(DoBadResolve));
			}
			catch
			{
				// Any exception while resolving lands here and is reported, not rethrown.
				Invoke(new InvokeDelegate(DoException));
			}
			// Stays false after a rejection or an error unless an earlier attempt succeeded.
			return TempPasscodeSuccessful;
		}

		private void DoSuccessfulResolve()
		{
			lock (this)
			{
				if (pageClosing)
					return;
				showLogoForPassword = true;
			}
			TempPasscodeSuccessful = true;
		}

		private void DoBadResolve()
		{
			lock (this)
			{
				if (pageClosing)
					return;
			}
			const string bodyText = @"<html><body style='background:buttonface;margin-left:34px;margin-top:0px; margin-right:0px; margin-bottom:0px'>
                <p><span style='font-family:Segoe UI,微软雅黑;font-size: 9pt;'>Sorry, but the Temp Pass Code you provided was not correct. Please contact your
                <a href='https://support.example/'>Fenrorix Administrator</a></span>:
                </p></body></html>";
			MessageBox.Show(this, bodyText);
		}

		private void DoException()
		{
			lock (this)
			{
				if (pageClosing)
					return;
			}
			MessageBox.Show(this, Strings.SorryPrevError);
		}

		#endregion Event Handlers
	}
}
