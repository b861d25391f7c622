/*
 * A wizard page that takes a PIN typed into a text box and, when the user presses Next, passes it
 * as an InstallMode to the main form's phone-number update. The page advances only if that update
 * reports success. The result is routed through one of three handlers, for success, failure or an
 * exception, which are run with Invoke. Flags read in the constructor decide whether those
 * handlers act at all.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fenrorix.Ui;
using Wizard.UI;

namespace App
{
    public class PhoneVerificationPage : InternalWizardPage
    {
        private bool _showPageChangingMessageBoxes;
        private bool _showPageChangedMessageBox;
        private bool _origShowPageChangingMessageBox;

        private IContainer components;
        private Label ActivationLabel;
        private TextBox SerialNumberTextBox;

        public bool UpdatePhoneSuccesful { get; private set; }
        public PhoneVerificationPage()
        {
            // These flags are read once, here. When _showPageChangedMessageBox is true, each
            // result handler returns early: no message box is shown and UpdatePhoneSuccesful is
            // not set.
            _showPageChangingMessageBoxes = IntConstants.GetConstant(17664) != 0;
            _showPageChangedMessageBox = IntConstants.GetConstant(17668) != 0;
            _origShowPageChangingMessageBox = IntConstants.GetConstant(17672) != 0;

            components = null;

            InitializeComponent();
        }

        void PhoneVerificationPageSetActive(object sender, CancelEventArgs e)
        {
            UpdateWizardButtons();
        }

        public override void OnWizardNext(WizardPageEventArgs e)
        {
            // The page advances only when validation returns true; otherwise e.Cancel is taken
            // from a constant instead of being set directly.
            if (ValidatePhoneNumber())
                base.OnWizardNext(e);
            else
                e.Cancel = IntConstants.GetConstant(17568) != 0;
        }

        public bool ValidatePhoneNumber()
        {
            try
            {
                // Any exception thrown while building the InstallMode or during the update lands
                // in the catch and runs the faulted handler.
                var mode = new InstallMode(SerialNumberTextBox.Text);
                if (Program.MainForm.UpdatePhoneNumber(mode))
                    Invoke(new InvokeDelegate(HandleUpdatePhoneSuccesfulSuccessful));
                else
                    Invoke(new InvokeDelegate(HandleUpdatePhoneSuccesfulUnsuccessful));
            }
            catch
            {
                Invoke(new InvokeDelegate(HandleUpdatePhoneSuccesfulFaulted));
            }
            // Invoke runs the handler synchronously, so the property already reflects that
            // handler's outcome when it is returned here.
            return UpdatePhoneSuccesful;
        }

        void UpdateWizardButtons()
        {
            var enableButtons = IntConstants.GetConstant(17572) != 0;
            // The wizard buttons change only when this constant-backed flag is nonzero.
            if (enableButtons)
            {
                SetWizardButtons((WizardButtons)IntConstants.GetConstant(17576));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (null != components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        void InitializeComponent()
        {
            ActivationLabel = new Label();
            SerialNumberTextBox = new TextBox();
            SuspendLayout();
//
// ActivationLabel
//
            ActivationLabel.AutoSize = true;
            ActivationLabel.Location = new Point(62, 183);
            ActivationLabel.Name = "ActivationLabel";
            ActivationLabel.Size = new Size(33, 13);
            ActivationLabel.TabIndex = 3;
            ActivationLabel.Text = "PIN: ";
//
// SerialNumberTextBox
//
            SerialNumberTextBox.Location = new Point(154, 179);
            SerialNumberTextBox.Name = StringResources.GetString(52568);
            SerialNumberTextBox.Size = new Size(206, 20);
            SerialNumberTextBox.TabIndex = 1;
//
// PhoneVerificationPage
//
            Controls.Add(SerialNumberTextBox);
            Controls.Add(ActivationLabel);
            Name = "AccountInformationPage";
            SetActive += PhoneVerificationPageSetActive;
            Controls.SetChildIndex(ActivationLabel, IntConstants.GetConstant(17628));
            Controls.SetChildIndex(SerialNumberTextBox, IntConstants.GetConstant(17632));
            Controls.SetChildIndex(Banner, IntConstants.GetConstant(17636));
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private void HandleUpdatePhoneSuccesfulSuccessful()
        {
            // The lock covers only the flag reads and writes; the property is set after the lock
            // is released.
            lock (this)
            {
                if (_showPageChangedMessageBox)
                    return;
                _origShowPageChangingMessageBox = IntConstants.GetConstant(17648) != 0;
            }
            UpdatePhoneSuccesful = true;
        }
        private void HandleUpdatePhoneSuccesfulUnsuccessful()
        {
            lock (this)
            {
                if (_showPageChangedMessageBox)
                    return;
            }
            MessageBox.Show(this, StringResources.GetString(52666));
        }
        private void HandleUpdatePhoneSuccesfulFaulted()
        {
            lock (this)
            {
                if (_showPageChangedMessageBox)
                    return;
            }
            MessageBox.Show(this, StringResources.GetString(45224));
        }
    }
}
