/*
 * A wizard page that collects a passcode in a text box and checks it with
 * Program.MainForm.CheckTempPasscode when the user presses Next. The outcome is sent to one of
 * three handlers through ControlInvoke: accepted, rejected, or error. Each handler locks the page
 * and returns early when isCancelled is set. The return value decides whether the wizard advances
 * or cancels the step.
 */
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Represents a page within an Activation Wizard.
    /// </summary>
    public class PasscodePage : Wizard.UI.InternalWizardPage
    {
        /// <summary>
        /// Creates a new instance of the PasscodePage class.
        /// </summary>
        public PasscodePage()
        {
            // Both flags are seeded from the constant table before InitializeComponent builds the
            // controls. The handlers below read them while holding a lock on this page.
            passcodeValidated = 0 != ConstantTable.GetConstant( 17560 );
            isCancelled = 0 != ConstantTable.GetConstant( 17564 );
            InitializeComponent();
        }

        //! Fields

        private bool passcodeValidated;

        /// <summary>
        /// Only read in this class. When it is set, every result handler returns before recording
        /// success or showing a message.
        /// </summary>
        private bool isCancelled;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label messageLabel;

        private System.Windows.Forms.TextBox passcodeBox;

        private System.Windows.Forms.PictureBox caBox;

        //! Events.

        private void PasscodePage_SetActive( object sender, System.ComponentModel.CancelEventArgs e )
        {
            UpdateButtons();
        }

        public override void OnWizardNext( Wizard.UI.WizardPageEventArgs e )
        {
            // The wizard's own Next handling runs only on a true result. Otherwise the event's
            // cancel flag is set from a table constant.
            if (ValidatePasscode())
            {
                base.OnWizardNext( e );
            }
            else
            {
                SetCancelEventArgsCancel.Apply( e, 0 != ConstantTable.GetConstant( 17416 ) );
            }
        }

        public bool ValidatePasscode()
        {
            try
            {
                // Any exception thrown while reading the text or checking it lands in the catch
                // below and is routed to the error handler instead of propagating.
                if (Program.MainForm.CheckTempPasscode( ControlText.Apply( passcodeBox ) ))
                {
                    ControlInvoke.Invoke( this, new Fenrorix.Ui.InvokeDelegate( OnPasscodeAccepted ) );
                }
                else
                {
                    ControlInvoke.Invoke( this, new Fenrorix.Ui.InvokeDelegate( OnPasscodeRejected ) );
                }
            }
            catch
            {
                ControlInvoke.Invoke( this, new Fenrorix.Ui.InvokeDelegate( OnPasscodeError ) );
            }
            // The result comes from a separate call on this page, not from whichever branch ran
            // above.
            return PasscodePageTempPasscodeSuccessful.Invoke( this );
        }

        /// <summary>
        /// Sets the wizard buttons for this page.
        /// </summary>
        private void UpdateButtons()
        {
            bool e = 0 != ConstantTable.GetConstant( 17420 );

            // The buttons change only when the flag from the table constant is nonzero.
            if (e) GlobalStaticMembersEnableControlsForWizardPage.Invoke( this, (Wizard.UI.WizardButtons)ConstantTable.GetConstant( 17424 ) );
        }

        /// <summary>
        /// Releases the unmanaged resources used by the component and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // With disposing true, components is disposed only when it is non-null. With disposing
            // false, a table constant decides.
            if (disposing ? (components != null) : (0 != ConstantTable.GetConstant( 17428 )))
            {
                IDisposableDispose.Apply( components );
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            messageLabel = NewLabel.Invoke();
            passcodeBox = NewTextBox.Invoke();
            caBox = NewPictureBox.Invoke();
            ISupportInitializeBeginInit.Apply( caBox );
            ControlSuspendLayout.Invoke( this );
            SetControlSize.Apply( Banner, new System.Drawing.Size( ConstantTable.GetConstant( 17432 ), ConstantTable.GetConstant( 17436 ) ) );
            SetControlAutoSize.Invoke( messageLabel, 0 != ConstantTable.GetConstant( 17440 ) );
            SetControlLocation.Apply( messageLabel, new System.Drawing.Point( ConstantTable.GetConstant( 17444 ), ConstantTable.GetConstant( 17448 ) ) );
            SetControlName.Apply( messageLabel, ResourceStrings.GetString(2162) );
            SetControlSize.Apply( messageLabel, new System.Drawing.Size( ConstantTable.GetConstant( 17452 ), ConstantTable.GetConstant( 17456 ) ) );
            SetControlTabIndex.Apply( messageLabel, ConstantTable.GetConstant( 17460 ) );
            SetControlText.Apply( messageLabel, ResourceStrings.GetString(52407) );
            // 
            // pasccodeBox
            // 
            SetControlLocation.Apply(passcodeBox, new System.Drawing.Point(ConstantTable.GetConstant(17464), ConstantTable.GetConstant(17468)));
            SetControlName.Apply(passcodeBox, ResourceStrings.GetString(52442));
            SetControlSize.Apply(passcodeBox, new System.Drawing.Size(ConstantTable.GetConstant(17472), ConstantTable.GetConstant(17476)));
            SetControlTabIndex.Apply(passcodeBox, ConstantTable.GetConstant(17480));
            // 
            // caBox
            // 
            SetPictureBoxErrorImage.Apply(caBox, ResourcesPasscodeBanner.Invoke());
            SetPictureBoxImage.Apply(caBox, ResourcesPasscodeBanner.Invoke());
            SetPictureBoxInitialImage.Apply(caBox, null);
            SetControlLocation.Apply(caBox, new System.Drawing.Point(ConstantTable.GetConstant(17484), ConstantTable.GetConstant(17488)));
            SetControlName.Apply(caBox, ResourceStrings.GetString(40285));
            SetControlSize.Apply(caBox, new System.Drawing.Size(ConstantTable.GetConstant(17492), ConstantTable.GetConstant(17496)));
            SetPictureBoxSizeMode.Apply(caBox, (System.Windows.Forms.PictureBoxSizeMode)ConstantTable.GetConstant(17500));
            SetControlTabIndex.Apply(caBox, ConstantTable.GetConstant(17504));
            SetPictureBoxTabStop.Apply(caBox, 0 != ConstantTable.GetConstant(17508));
            // 
            // PasscodePage
            // 
            ControlCollectionAdd.Apply(ControlControls.Invoke(this), passcodeBox);
            ControlCollectionAdd.Apply(ControlControls.Invoke(this), messageLabel);
            ControlCollectionAdd.Apply(ControlControls.Invoke(this), caBox);
            SetControlName.Invoke( this, ResourceStrings.GetString(52463) );
            SetControlSize.Invoke(this, new System.Drawing.Size(ConstantTable.GetConstant( 17512 ), ConstantTable.GetConstant( 17516 )));
            AddWizardPageSetActiveHandler.Invoke(this, new System.ComponentModel.CancelEventHandler(PasscodePage_SetActive));
            ControlCollectionSetChildIndex.Apply(ControlControls.Invoke(this), caBox, ConstantTable.GetConstant(17520));
            ControlCollectionSetChildIndex.Apply(ControlControls.Invoke(this), messageLabel, ConstantTable.GetConstant(17524));
            ControlCollectionSetChildIndex.Apply(ControlControls.Invoke(this), passcodeBox, ConstantTable.GetConstant(17528));
            ControlCollectionSetChildIndex.Apply(ControlControls.Invoke(this), Banner, ConstantTable.GetConstant(17532));
            ISupportInitializeEndInit.Apply( caBox );

            ControlResumeLayout.Invoke( this, 0 != ConstantTable.GetConstant( 17536 ) );
            ControlPerformLayout.Invoke( this );
        }

        public bool TempPasscodeSuccessful { get; private set; }

        private void OnPasscodeAccepted()
        {
            bool x = 0 != ConstantTable.GetConstant( 17540 );
            try
            {
                // Uses the lockTaken pattern of Monitor.Enter: x reports whether the lock was
                // taken, and the finally block exits only in that case.
                MonitorEnter.Invoke( this, ref x );

                // Returning inside the try still runs the finally block, so the lock is released
                // and the success property stays unchanged.
                if (isCancelled) return;

                passcodeValidated = 0 != ConstantTable.GetConstant( 17544 );
            }
            finally
            {
                if (x) MonitorExit.Invoke( this );
            }
            // Set after the lock is released, and only when the cancel check passed.
            TempPasscodeSuccessful = 0 != ConstantTable.GetConstant( 17548 );
        }

        private void OnPasscodeRejected()
        {
            bool x = 0 != ConstantTable.GetConstant( 17552 );
            try
            {
                MonitorEnter.Invoke( this, ref x );
                
                if (isCancelled) return;
            }
            finally
            {
                if (x) MonitorExit.Invoke( this );
            }
            // The modal message box opens only after the lock is released, so the lock is not held
            // while it waits. Its result is not used.
            DialogResult ab = MessageBoxShowWithOwner.Invoke( this, ResourceStrings.GetString(45409) );
        }

        private void OnPasscodeError()
        {
            bool x = 0 != ConstantTable.GetConstant( 17556 );
            try
            {
                MonitorEnter.Invoke( this, ref x );
                
                if (isCancelled) return;
            }
            finally
            {
                if (x) MonitorExit.Invoke( this );
            }
            // Works like the rejected handler but shows a different resource string, for
            // exceptions thrown during the check.
            DialogResult ab = MessageBoxShowWithOwner.Invoke( this, ResourceStrings.GetString(45224) );

        }
    }
}
