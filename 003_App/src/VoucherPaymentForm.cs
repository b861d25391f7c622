/*
 * Lets the user pick a voucher type and buy it through Program.Services while a modal progress
 * dialog runs. The constructor stores the profile and voucher-type arrays. The Ok click finds the
 * checked radio's index and wraps the matching voucher type in a VoucherProgressOperation, which
 * starts the purchase at once. It then shows ProgressDialog and reads the operation's Failure to
 * choose the message and the form's DialogResult. The link label opens PaymentProfileForm and
 * reloads the combo from its ProfilesInList, each profile wrapped in a PaymentProfileItem for
 * display.
 */
#region

using System;
using System.Windows.Forms;
using Fenrorix;
using Fenrorix.Ui;
using Fenrorix.Util;
using Fenrorix.Event;
using Fenrorix.FenrorixBusinessServices;

#endregion

namespace App
{
   public partial class VoucherPaymentForm : Form
   {
      #region fields

      private const int RadioLeft = 12;
      private const int RadioTop = 83;
      private const int RadioSpacing = 23;
      private const int RadioWidth = 227;

      /// <summary>
      /// Profiles listed in the combo; the whole array is replaced by whatever PaymentProfileForm
      /// returns when the link is used.
      /// </summary>
      private CreditCardPaymentProfileInformation[] _creditCardPaymentProfileInformationArray;
      /// <summary>
      /// Indexed in step with _radioArray, so radio i buys voucher type i.
      /// </summary>
      private VoucherTypeDetails[] _voucherTypeDetailsCollection;
      private RadioButton[] _radioArray;
      private Button _buttonCancel;
      private Label messageLabel;
      private Button _buttonPaySelectedConfirm;
      private Label detailLabel;
      private TextBox _textBoxPaymentPreselected;
      private Label _labelTransactionResponseDescription;
      private RadioButton _radioPaymentPreselected;
      private Label _labelCreditCardPaymentProfileInformation;
      private ComboBox _comboCreditCardPaymentProfileInformation;
      private LinkLabel creditCardPaymentLinkLabel;
      private System.ComponentModel.IContainer components = null;

      #endregion

      #region constructors

      public VoucherPaymentForm(
         CreditCardPaymentProfileInformation[] creditCardPaymentProfileInformationArray, VoucherTypeDetails[] voucherTypeDetailsCollection)
      {
         this._creditCardPaymentProfileInformationArray = creditCardPaymentProfileInformationArray;
         this._voucherTypeDetailsCollection = voucherTypeDetailsCollection;
         InitializeComponent();
      }

      #endregion

      #region methods

      #region private methods

      /// <summary>
      /// Appends one item per profile without clearing Items first, so two listed profiles plus a
      /// reload of three leaves five entries.
      /// </summary>
      private void FillComboCreditCardPaymentProfileInformation()
      {
         CreditCardPaymentProfileInformation[] creditCardPaymentProfileInformationArray = this._creditCardPaymentProfileInformationArray;
         for (int index = 0; index < creditCardPaymentProfileInformationArray.Length; index += 1)
         {
            CreditCardPaymentProfileInformation creditCardPaymentProfileInformation = creditCardPaymentProfileInformationArray[index];
            this._comboCreditCardPaymentProfileInformation.Items.Add(new PaymentProfileItem(creditCardPaymentProfileInformation));
         }
      }

      /// <summary>
      /// The text box is editable only while its radio button is checked.
      /// </summary>
      private void _radioPaymentPreselected_CheckedChanged(object sender, EventArgs e)
      {
         this._textBoxPaymentPreselected.Enabled = this._radioPaymentPreselected.Checked;
      }

      private void _buttonPaySelectedConfirm_Click(object sender, EventArgs e)
      {
         // Index starts at 0, so voucher type 0 is bought when no radio is checked; if several
         // report Checked, the last one wins.
         int index = 0;
         for (int i = 0; i < this._radioArray.Length; ++ i )
         {
            if (this._radioArray[i].Checked) index = i;
         }
         
         // The operation's constructor starts the purchase, so the service call is already running
         // before the dialog appears.
         VoucherProgressOperation operation = new VoucherProgressOperation(
            this._voucherTypeDetailsCollection[index]);

         ProgressDialog progressDialog = new ProgressDialog(
            operation, "Generating Voucher for Payment Profile", "Please wait...", true);

         // ShowDialog blocks until the dialog closes; its result is ignored and only Failure
         // decides the outcome.
         DialogResult dialogResultProgressDialog = progressDialog.ShowDialog(this);
     
         if (operation.Failure != null)
         {
            // Only a FenrorixServicesUserException has its strMessage shown to the user. Any other
            // exception type is reported as "Unknown Error".
            string error = operation.Failure is FenrorixServicesUserException ? (operation.Failure as 
               FenrorixServicesUserException).Message : "Unknown Error";
            
            MessageBox.Show(this, error);
            // Setting DialogResult on a modal form closes it and returns this value to the caller.
            this.DialogResult = DialogResult.Cancel;
         }
         else
         {
            DialogResult dialogResultAlert = MessageBox.Show(this, "Voucher Generated successfully");
            this.DialogResult = DialogResult.OK;
         }
      }

      private void _buttonCancel_Click(object sender, EventArgs e)
      {
         this.DialogResult = DialogResult.Cancel;
      }

      private void AddMoreCreditCardPaymentProfile(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // The returned profiles are taken whatever button closed PaymentProfileForm.
         PaymentProfileForm creditCardPaymentProfile = new PaymentProfileForm();
         DialogResult dialogResult = creditCardPaymentProfile.ShowDialog(this);
         this._creditCardPaymentProfileInformationArray = creditCardPaymentProfile.ProfilesInList;
         this.FillComboCreditCardPaymentProfileInformation();
      }

      #endregion
      #endregion

      protected override void Dispose(bool disposing)
      {
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }
         
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         this._buttonCancel = new System.Windows.Forms.Button();
         this.messageLabel = new System.Windows.Forms.Label();
         this._buttonPaySelectedConfirm = new System.Windows.Forms.Button();
         this.detailLabel = new System.Windows.Forms.Label();
         this._textBoxPaymentPreselected = new System.Windows.Forms.TextBox();
         this._labelTransactionResponseDescription = new System.Windows.Forms.Label();
         this._radioPaymentPreselected = new System.Windows.Forms.RadioButton();
         this._labelCreditCardPaymentProfileInformation = new System.Windows.Forms.Label();
         this._comboCreditCardPaymentProfileInformation = new System.Windows.Forms.ComboBox();
         this.creditCardPaymentLinkLabel = new System.Windows.Forms.LinkLabel();
         this.SuspendLayout();
         // 
         // _buttonCancel
         // 
         this._buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this._buttonCancel.Location = new System.Drawing.Point(160, 216);
         this._buttonCancel.Name = "_buttonCancel";
         this._buttonCancel.Size = new System.Drawing.Size(80, 24);
         this._buttonCancel.TabIndex = 33;
         this._buttonCancel.Text = "Cancel";
         this._buttonCancel.UseVisualStyleBackColor = true;
         this._buttonCancel.Click += new System.EventHandler(this._buttonCancel_Click);
         // 
         // messageLabel
         // 
         this.messageLabel.AutoSize = true;
         this.messageLabel.Location = new System.Drawing.Point(24, 147);
         this.messageLabel.Name = "_labelTransactionResponseCode";
         this.messageLabel.Size = new System.Drawing.Size(144, 13);
         this.messageLabel.TabIndex = 10;
         this.messageLabel.Text = "Vouchers Types Available" + ":";
         // 
         // _buttonPaySelectedConfirm
         // 
         this._buttonPaySelectedConfirm.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         this._buttonPaySelectedConfirm.Location = new System.Drawing.Point(64, 216);
         this._buttonPaySelectedConfirm.Name = "_buttonPaySelectedConfirm";
         this._buttonPaySelectedConfirm.Size = new System.Drawing.Size(80, 24);
         this._buttonPaySelectedConfirm.TabIndex = 32;
         this._buttonPaySelectedConfirm.Text = "Ok";
         this._buttonPaySelectedConfirm.UseVisualStyleBackColor = true;
         this._buttonPaySelectedConfirm.Click += new System.EventHandler(this._buttonPaySelectedConfirm_Click);
         // 
         // detailLabel
         // 
         this.detailLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         this.detailLabel.AutoSize = true;
         this.detailLabel.Location = new System.Drawing.Point(24, 91);
         this.detailLabel.Name = "_labelVoucherTypeDetailsCollection";
         this.detailLabel.Size = new System.Drawing.Size(128, 13);
         this.detailLabel.TabIndex = 0;
         this.detailLabel.Text = "Vouchers Types Available" + ":";
         // 
         // _textBoxPaymentPreselected
         // 
         this._textBoxPaymentPreselected.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         this._textBoxPaymentPreselected.Location = new System.Drawing.Point(190, 176);
         this._textBoxPaymentPreselected.Name = "_textBoxPaymentPreselected";
         this._textBoxPaymentPreselected.Size = new System.Drawing.Size(48, 20);
         this._textBoxPaymentPreselected.TabIndex = 30;
         // 
         // _labelTransactionResponseDescription
         // 
         this._labelTransactionResponseDescription.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         this._labelTransactionResponseDescription.AutoSize = true;
         this._labelTransactionResponseDescription.Location = new System.Drawing.Point(24, 119);
         this._labelTransactionResponseDescription.Name = "_labelTransactionResponseDescription";
         this._labelTransactionResponseDescription.Size = new System.Drawing.Size(189, 13);
         this._labelTransactionResponseDescription.TabIndex = 11;
         this._labelTransactionResponseDescription.Text = "Credit Card Payment Profile Available" + ":";
         // 
         // _radioPaymentPreselected
         // 
         this._radioPaymentPreselected.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         this._radioPaymentPreselected.AutoSize = true;
         this._radioPaymentPreselected.Location = new System.Drawing.Point(24, 176);
         this._radioPaymentPreselected.Name = "_radioPaymentPreselected";
         this._radioPaymentPreselected.Size = new System.Drawing.Size(160, 20);
         this._radioPaymentPreselected.TabIndex = 31;
         this._radioPaymentPreselected.TabStop = true;
         this._radioPaymentPreselected.UseVisualStyleBackColor = true;
         this._radioPaymentPreselected.CheckedChanged += new System.EventHandler(this._radioPaymentPreselected_CheckedChanged);
         // 
         // _labelCreditCardPaymentProfileInformation
         // 
         this._labelCreditCardPaymentProfileInformation.AutoSize = true;
         this._labelCreditCardPaymentProfileInformation.Location = new System.Drawing.Point(24, 16);
         this._labelCreditCardPaymentProfileInformation.Name = "_labelCreditCardPaymentProfileInformation";
         this._labelCreditCardPaymentProfileInformation.Size = new System.Drawing.Size(216, 13);
         this._labelCreditCardPaymentProfileInformation.TabIndex = 26;
         this._labelCreditCardPaymentProfileInformation.Text = "Credit Card Payment Profile Information" + ":";
         // 
         // _comboCreditCardPaymentProfileInformation
         // 
         this._comboCreditCardPaymentProfileInformation.FormattingEnabled = true;
         this._comboCreditCardPaymentProfileInformation.Location = new System.Drawing.Point(24, 32);
         this._comboCreditCardPaymentProfileInformation.Name = "_comboCreditCardPaymentProfileInformation";
         this._comboCreditCardPaymentProfileInformation.Size = new System.Drawing.Size(208, 21);
         this._comboCreditCardPaymentProfileInformation.TabIndex = 27;
         // 
         // creditCardPaymentLinkLabel
         // 
         this.creditCardPaymentLinkLabel.AutoSize = true;
         this.creditCardPaymentLinkLabel.Location = new System.Drawing.Point(32, 194);
         this.creditCardPaymentLinkLabel.Name = "creditCardPaymentLinkLabel";
         this.creditCardPaymentLinkLabel.Size = new System.Drawing.Size(200, 16);
         this.creditCardPaymentLinkLabel.TabIndex = 28;
         this.creditCardPaymentLinkLabel.TabStop = true;
         this.creditCardPaymentLinkLabel.Text = "Use the form.";
         this.creditCardPaymentLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddMoreCreditCardPaymentProfile);
         // 
         // VoucherPaymentForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this._buttonCancel;
         this.ClientSize = new System.Drawing.Size(264, 248);
         this.Controls.Add(this.creditCardPaymentLinkLabel);
         this.Controls.Add(this._comboCreditCardPaymentProfileInformation);
         this.Controls.Add(this._labelCreditCardPaymentProfileInformation);
         this.Controls.Add(this._radioPaymentPreselected);
         this.Controls.Add(this._labelTransactionResponseDescription);
         this.Controls.Add(this._textBoxPaymentPreselected);
         this.Controls.Add(this.detailLabel);
         this.Controls.Add(this._buttonPaySelectedConfirm);
         this.Controls.Add(this.messageLabel);
         this.Controls.Add(this._buttonCancel);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "VouchersListForCreditCardPaymentForm";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Generate Voucher";
         this.Load += new System.EventHandler(this.VoucherPaymentForm_Load);
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      #endregion

      #region inner classes

      /// <summary>
      /// Adapts the purchase task to IProgressOperation so ProgressDialog can wait on it.
      /// </summary>
      class VoucherProgressOperation : IProgressOperation
      {
         public Exception Failure;
         bool _isComplete;

         public VoucherProgressOperation(VoucherTypeDetails voucherTypeDetails)
         {
            this.Failure = null;
            this._isComplete = false;

            Task<int> _progressTask = Program.Services.Purchase(voucherTypeDetails);

            // Failure is set before _isComplete, so anything that sees Complete true also sees the
            // error; ProgressChanged then tells listeners that the state has changed.
            _progressTask.OnCompleted(delegate(int taskReturn)
            {
               if (_progressTask.Error != null) this.Failure = _progressTask.Error;
               this._isComplete = true;
               if (this.ProgressChanged != null) this.ProgressChanged(this, EventArgs.Empty);
            });
         }

         /// <summary>
         /// No intermediate progress exists, so the value stays 0 until completion is signalled.
         /// </summary>
         public float Progress { get { return 0; } }
         public bool Complete { get { return this._isComplete; } }
         public bool Cancelled { get { throw new Exception(); } }
         public Exception Error { get { return this.Failure; } }
         public void Cancel() { throw new Exception(); }

         public event ProgressOperationEventHandler ProgressChanged;
      }

      class PaymentProfileItem
      {
         public readonly CreditCardPaymentProfileInformation Profile;

         public PaymentProfileItem(
            CreditCardPaymentProfileInformation creditCardPaymentProfileInformation)
         {
            this.Profile = creditCardPaymentProfileInformation;
         }

         /// <summary>
         /// Supplies the combo's display text; only the last four characters of the account number
         /// appear, e.g. an account ending in 4321 shows "Card Number: 4321", and the number must
         /// have at least four characters or Substring throws.
         /// </summary>
         public override string ToString()
         {
            string lastCardDigits = this.Profile.CreditCardAccountNumber.Substring(this.Profile.CreditCardAccountNumber.Length - 4);
            return string.Format(
               "Nick Name: {0}, Card Number: {1}, Amount Paid: {2}, Date: {3}",
               this.Profile.Nickname,
               lastCardDigits,
               this.Profile.LastPaymentAmount,
               this.Profile.LastPaymentDate);
         }
      }

      #endregion
   }
}
