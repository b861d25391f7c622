using System.Linq;
using System.Windows.Forms;
using App;
using Fenrorix.FenrorixBusinessServices;
using Fenrorix.SocialSecurity;
using Xunit;

// The converter's vouchers, and the rules of the batch submission's correction dialog.
public class VoucherAndCorrectionTests
{
    [Fact]
    public void Voucher_OneChoicePerVoucherType_FirstChosen_CardProfilesListed()
    {
        var profiles = new[] { new CreditCardPaymentProfileInformation { Nickname = "Work", CreditCardAccountNumber = "XXXX1234", LastPaymentAmount = 20 } };
        var types = new[] { new VoucherTypeDetails { ID = 3 }, new VoucherTypeDetails { ID = 5 } };
        using (var form = new VoucherPaymentForm(profiles, types))
        {
            form.Show();
            var choices = form.Controls.OfType<RadioButton>().Where(r => r.Text.StartsWith("Voucher type")).ToArray();
            Assert.Equal(new[] { "Voucher type 3", "Voucher type 5" }, choices.Select(r => r.Text).ToArray());
            Assert.True(choices[0].Checked);
            var combo = (ComboBox)form.Controls.Find("_comboCreditCardPaymentProfileInformation", false).Single();
            Assert.Contains("Nick Name: Work, Card Number: 1234", combo.Items.Cast<object>().Single().ToString());
        }
    }

    [Fact]
    public void SsnCorrection_SingleRecord_DefaultChoiceCorrectsTheNumber()
    {
        using (var form = new SsnCorrectionForm(new Ssn("123456789"), 1))
        {
            form.Show();
            var correct = form.Controls.OfType<RadioButton>().Single(r => r.Text == "Correct (Default)");
            Assert.True(correct.Checked);
            form.Controls.OfType<TextBox>().Single().Text = "123456780";
            form.AcceptButton.PerformClick();
            Assert.True(form.Correct);
            Assert.False(form.Cancel);
            Assert.Equal(new Ssn("123456780"), form.CorrectedSsn.Value);
        }
    }
}
