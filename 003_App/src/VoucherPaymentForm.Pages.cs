using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    // The Load handler VoucherPaymentForm's designer part wires, which its file did not define.
    public partial class VoucherPaymentForm
    {
        /// <summary>One radio button per voucher type (the first checked), and the card profiles in the combo box.</summary>
        private void VoucherPaymentForm_Load(object sender, EventArgs e)
        {
            this._radioArray = new RadioButton[this._voucherTypeDetailsCollection.Length];
            for (int i = 0; i < this._radioArray.Length; i++)
            {
                RadioButton radio = new RadioButton();
                radio.Location = new Point(RadioLeft, RadioTop + i * RadioSpacing);
                radio.Width = RadioWidth;
                radio.Text = "Voucher type " + this._voucherTypeDetailsCollection[i].ID;
                radio.Checked = i == 0;
                this._radioArray[i] = radio;
                this.Controls.Add(radio);
            }
            this.FillComboCreditCardPaymentProfileInformation();
        }
    }
}
