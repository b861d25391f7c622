// Windows of the converter's core files that are built from the wizard pages, the PDF writer or
// the session (see Forms.Core.cs for the plain dialogs).
using System.Windows.Forms;
using Fenrorix.Ui;
using Wizard.UI;

namespace App
{
    /// <summary>
    /// The setup wizard: welcome, company details, first user, registration with its progress, and
    /// finish. The user entered on the user page is kept in document.Store.
    /// </summary>
    internal class SetupSheet : WizardSheet
    {
        public SetupSheet(Document document)
        {
            UserCreationPage userCreationPage = new UserCreationPage(document.Store);
            ProgressWizardPage progressPage = new ProgressWizardPage();
            Pages.Add(new SidebarWizardPage2());
            Pages.Add(new CustomerDetailsPage(document));
            Pages.Add(userCreationPage);
            Pages.Add(new RegistrationPage(userCreationPage, progressPage, document));
            Pages.Add(progressPage);
            Pages.Add(new FinishWizardPage());
        }
    }
}

namespace App
{
    /// <summary>
    /// Offers to print the PDF just written for the lookup window; OK sends it to the printer.
    /// </summary>
    internal class PrintToPPDlg : MessageDialog
    {
        private readonly AppController controller;

        public PrintToPPDlg(SsnLookupForm owner, AppController controller)
            : base("Print", "Print " + controller.FileName + "?")
        {
            this.controller = controller;
            AddButton("Cancel", DialogResult.Cancel);
            AddButton("OK", DialogResult.OK).Click += delegate
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(this.controller.FileName) { Verb = "print", UseShellExecute = true });
            };
        }
    }
}
