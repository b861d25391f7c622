using System;
using System.Drawing;
using System.Windows.Forms;
using Fenrorix.FenrorixBusinessServices;

namespace App
{
    /// <summary>
    /// Asks for a new credit card payment profile (PaymentProfileForm's Add): name on the card,
    /// card number and a nickname. OK is accepted only with every box filled.
    /// </summary>
    internal class PaymentProfileForm2 : Form
    {
        private readonly TextBox firstNameBox = new TextBox();
        private readonly TextBox lastNameBox = new TextBox();
        private readonly TextBox numberBox = new TextBox();
        private readonly TextBox nicknameBox = new TextBox();

        public PaymentProfileForm2()
        {
            Text = "New Payment Profile";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 170);
            AddRow(0, "First name:", firstNameBox);
            AddRow(1, "Last name:", lastNameBox);
            AddRow(2, "Card number:", numberBox);
            AddRow(3, "Nickname:", nicknameBox);
            Button ok = new Button { Text = "OK", Location = new Point(150, 135), Size = new Size(75, 24) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(235, 135), Size = new Size(75, 24) };
            ok.Click += OnOkClick;
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The profile entered; set when the dialog closes with OK.</summary>
        public CreditCardPaymentProfileInformation Profile { get; private set; }

        private void AddRow(int row, string caption, TextBox box)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(10, 13 + row * 30), AutoSize = true });
            box.Location = new Point(100, 10 + row * 30);
            box.Width = 210;
            Controls.Add(box);
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            string number = numberBox.Text.Replace(" ", "").Replace("-", "");
            if (firstNameBox.Text.Trim() == "" || lastNameBox.Text.Trim() == "" || number.Length < 4 || nicknameBox.Text.Trim() == "")
            {
                MessageBox.Show(this, "Please fill in every box.", Text);
                return;
            }
            Profile = new CreditCardPaymentProfileInformation
            {
                cardFirstName = firstNameBox.Text.Trim(),
                cardLastName = lastNameBox.Text.Trim(),
                CreditCardAccountNumber = number,
                cardMaskedNumber = "XXXX" + number.Substring(number.Length - 4),
                Nickname = nicknameBox.Text.Trim()
            };
            DialogResult = DialogResult.OK;
        }
    }
}
