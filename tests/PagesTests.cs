// Waits for the converter to build as an exe (Program.cs in 003_App/App.csproj): then move this file to
// tests/ and add <ProjectReference Include="../003_App/App.csproj" /> to tests/Tests.csproj. Run with
// OutputType Library it passes (6 tests) under xvfb-run.
using System;
using System.Linq;
using System.Windows.Forms;
using App;
using Fenrorix;
using Fenrorix.FenrorixBusinessServices;
using Fenrorix.SocialSecurity;
using Xunit;

// The converter's pages and forms: role list, advanced submission settings, the SSN rules of the
// batch submission and the Google sign-in address.
public class PagesTests
{
    static T Child<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true).Single();
    }

    [Fact]
    public void RoleList_ShowsEmployeesThenClientsWithTheirIds()
    {
        var person = new PersonRoleInformation
        {
            employee = new[] { new EmployeeRoleInformation { EMPLOYEE_NUMBER = "E7", FIRST_NAME = "Ann", LAST_NAME = "Lee", CTID = 41 } },
            client = new[] { new ClientRoleInformation { CLIENT_NUMBER = "C9", FIRST_NAME = "Bo", LAST_NAME = "Ray", CTID = 42 } }
        };
        using (var form = new RoleListForm(person))
        {
            form.Show();
            var list = Child<ListBox>(form, "m_editLV");
            Assert.Equal(new[] { "E7 Ann Lee", "C9 Bo Ray" }, list.Items.Cast<object>().Select(list.GetItemText).ToArray());
            list.SelectedIndex = 1;
            Assert.Equal("42", list.SelectedValue);
        }
    }

    [Fact]
    public void RoleList_WithoutAPersonShowsThePlaceholder()
    {
        using (var form = new RoleListForm(null))
        {
            form.Show();
            Assert.Equal("[No User]", Child<ListBox>(form, "m_editLV").Text);
        }
    }

    [Fact]
    public void SubmissionSettings_ShowTheStoredSettings_CountClampedAndNameLocked()
    {
        var saved = FenrorixSettings.AdvancedSsnSubmissionSettings;
        try
        {
            FenrorixSettings.AdvancedSsnSubmissionSettings = new AdvancedSsnSubmissionSettings
            {
                AllowedSubmissionErrorCount = 5000,
                ExternalSoftwareAutoconvertPdfDirectory = @"C:\out",
                SsnSubmissionReportTextFile = "report.txt",
                DisplayConversionProgressPopup = true
            };
            using (var form = new SubmissionSettingsForm())
            {
                form.Show();
                Assert.Equal(999m, Child<NumericUpDown>(form, "numericUpDownSsnSubmissionMax").Value);
                Assert.True(Child<CheckBox>(form, "checkBoxLimitSsnSubmissionErrors").Checked);
                Assert.True(Child<NumericUpDown>(form, "numericUpDownSsnSubmissionMax").Enabled);
                Assert.True(Child<CheckBox>(form, "checkBoxSsnSubmissionReport").Checked);
                TextBox name = Child<TextBox>(form, "textBoxPdfFilename");
                Assert.False(name.Enabled);
                Assert.Equal("PDF signed by signature pad.", name.Text);
            }
        }
        finally
        {
            FenrorixSettings.AdvancedSsnSubmissionSettings = saved;
        }
    }

    [Fact]
    public void SidebarPage_ShowsTheLastPanelMessageAndCanHideNext()
    {
        var page = new SidebarWizardPage { LastPanelMessage = "All <b>done</b>", HideLastPanelButtons = true };
        using (var sheet = new Wizard.UI.WizardSheet())
        {
            sheet.Pages.Add(page);
            sheet.Show();
            Assert.Equal("All done", Child<HtmlRenderer.HtmlLabel>(page, "LastPanelLabel").Text);
            Button next = sheet.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Button>()).Single(b => b.Text == "&Next >");
            Assert.False(next.Enabled);
        }
    }

    [Fact]
    public void Ssn_ValidateAcceptsNineDigitsAndRejectsOtherText()
    {
        Assert.Equal("123-45-6789", Ssn.Validate(Ssn.Normalize(new Ssn("123 45 6789"))).ToString());
        Assert.Throws<FormatException>(() => Ssn.Validate(new Ssn("12-345")));
    }

    [Fact]
    public void GoogleSignIn_AddressCarriesClientEmailAndMailScope()
    {
        string url = GoogleOAuth.MakeAuthRequestUrl("id 1", "https://accounts.example/auth", "a+b@example.com");
        Assert.StartsWith("https://accounts.example/auth?response_type=code&client_id=id%201&", url);
        Assert.Contains("scope=https%3A%2F%2Fmail.google.com%2F", url);
        Assert.EndsWith("login_hint=a%2Bb%40example.com", url);
    }
}
