using System.ComponentModel;
using Wizard.UI;
using static App.GlobalStaticMembers;

namespace App
{
	public partial class FinishWizardPage : InternalWizardPage
	{
		public FinishWizardPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Called when the page is about to become active.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EnsureShowControlsOnPageChanging(object sender, CancelEventArgs e)
		{
			EnsureDefaultControls();
		}

		private void EnsureDefaultControls()
		{
			// Only the value 1 uses the configured button set; any other value shows only Finish.
			if (GlobalStaticMembers.StaffExpressFrontPage == 1)
				EnableControlsForWizardPage( this, (WizardButtons)GlobalStaticMembers.WizardPageShowLogoLogoPageButtonSetting);
			else
				EnableControlsForWizardPage( this, WizardButtons.Finish);
		}
	}
}
