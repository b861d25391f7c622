/*
 * Hosts a long-running operation inside a wizard page, showing its progress and status and
 * choosing which wizard buttons are available. Initialize binds the page to an operation and
 * subscribes to its ProgressChanged event. CompleteCallback then handles each notification on the
 * UI thread and takes the page out of its progressing state on completion, cancellation or error.
 * OnQueryCancel and OnWizardBack both ask the operation to cancel, and let the wizard move on only
 * if Cancelled then reports true. The m_bIsProgressing flag is the state shared by the activation,
 * back and callback paths.
 */
using System;
using System.Windows.Forms;
using Wizard.UI;

namespace Fenrorix.Ui
{
    public partial class ProgressWizardPage : Wizard.UI.InternalWizardPage
    {
        private IProgressWizardPageOperation m_op;
        private bool m_bNeedToUnregisterFromOp;
        private bool m_bIsProgressing;
        private bool m_bIsInFailureState;
        /// <summary>
        /// Kept as one instance so the delegate added in Initialize is the same one Detach later
        /// removes.
        /// </summary>
        private ProgressWizardPageOperationEventHandler m_eventHandler;

        public ProgressWizardPage()
        {
            m_bIsProgressing = false;
            m_bIsInFailureState = false;
            m_op = null;
            m_eventHandler = new ProgressWizardPageOperationEventHandler(CompleteCallback);

            InitializeComponent();
        }

        /// <summary>
        /// The operation must be non-null, because its Progress is read right after the old
        /// subscription is dropped.
        /// </summary>
        public void Initialize(
            string title, 
            string subtitle, 
            string summary, 
            IProgressWizardPageOperation operation)
        {
            //Detach from the existing operation
            Detach();
            m_op = operation;

            // An unknown progress value switches the bar to marquee, so no numeric range is set in
            // that case.
            if (ProgressWizardPageOperation.IsProgressUnknown(m_op.Progress))
            {
                m_Progress.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                m_Progress.Minimum = (int)ProgressWizardPageOperation.MinimumProgress;
                m_Progress.Maximum = (int)ProgressWizardPageOperation.MaximumProgress;
                m_Progress.Value = (int)ProgressWizardPageOperation.MinimumProgress;
            }
            m_op.ProgressChanged += m_eventHandler;
            // A null sender skips the complete, cancelled and error branches in CompleteCallback,
            // so this call can at most refresh the bar.
            CompleteCallback(null, null);

            Banner.Title = title;
            Banner.Subtitle = subtitle;
            m_LblStatus.Text = summary;
            m_bIsInFailureState = false;
            m_bIsProgressing = true;
            // Set only after the subscription exists, so Detach does nothing on the first
            // Initialize when m_op is still null.
            m_bNeedToUnregisterFromOp = true;
        }

        private void Detach()
        {
            if (m_bNeedToUnregisterFromOp)
            {
                m_op.ProgressChanged -= m_eventHandler;
                m_bNeedToUnregisterFromOp = false;
            }
        }

        public override void OnSetActive(System.ComponentModel.CancelEventArgs e)
        {
            base.OnSetActive(e);

            if (m_bIsProgressing)
            {
                SetWizardButtons(WizardButtons.Back);
                // Centers the label and bar horizontally; for example, a client width of 718 and
                // the bar's width of 710 give an offset of 4.
                int leftOffset = (ClientSize.Width - m_Progress.Width) / 2;
                m_LblStatus.Location = new System.Drawing.Point(leftOffset, m_LblStatus.Location.Y);
                m_Progress.Location = new System.Drawing.Point(leftOffset, m_Progress.Location.Y);
            }
            else if (m_bIsInFailureState)
            {
                m_bIsInFailureState = false;
                EnableControlButtons(WizardButtons.Finish);
            }
        }

        public override void OnQueryCancel(System.ComponentModel.CancelEventArgs e)
        {
            // Cancellation is requested first. Cancelled then decides whether the wizard may
            // close now.
            m_op.Cancel();
            if (m_op.Cancelled)
            {
                base.OnQueryCancel(e);
                return;
            }

            // Not cancelable, don't let the user click cancel, because it will take a while
            e.Cancel = true;
        }

        /// <summary>
        /// Runs for each ProgressChanged notification, which may come from another thread; Invoke
        /// runs the body on the control's UI thread and waits for it to finish. The branches are
        /// tested in the order complete, cancelled, error, then progress, so a completed operation
        /// takes precedence even if Error is also set.
        /// </summary>
        private void CompleteCallback(object sender, EventArgs e)
        {
            InvokeDelegate setTheProgressBar = delegate {
                if (m_op.Complete && sender != null)
                {
                    // Successful operation
                    m_bIsProgressing = false;
                    SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
                    EnableControlButtons(WizardButtons.Back | WizardButtons.Next);
                    return;
                }
                if (m_op.Cancelled && sender != null)
                {
                    m_bIsProgressing = false;
                    return;
                }
                if (m_op.Error != null && sender != null)
                {
                    // Failed because we returned an error
                    m_bIsProgressing = false;
                    // The message box is modal, so the buttons below are enabled only after it is
                    // dismissed.
                    DialogResult result = System.Windows.Forms.
                        MessageBox.Show(this, m_op.Error.Message);
                    EnableControlButtons(WizardButtons.Back | WizardButtons.Finish);
                    return;
                }
                if (m_bIsProgressing)
                {
                    // Still in a progressing state, update the progress bar
                    float progress = m_op.Progress;
                    if (ProgressWizardPageOperation.IsProgressUnknown(progress) == false)
                    {
                        // Scales the fractional progress by 1000, so a progress of 0.25 sets Value
                        // to 250.
                        m_Progress.Value = (int)(progress * 1000);
                    }
                }
            }; this.Invoke(setTheProgressBar);
        }

        public override void OnWizardBack(Wizard.UI.WizardPageEventArgs e)
        {
            // Acts only while progressing; otherwise nothing here runs, including
            // base.OnWizardBack.
            if (m_bIsProgressing)
            {
                // If we are still processing, we must cancel the operation as if
                // the user clicked CANCEL
                m_op.Cancel();
                if (m_op.Cancelled)
                {
                    // normal behavior
                    m_bIsProgressing = false;
                    base.OnWizardBack(e);
                }
                else
                {
                    // Disallow the back button
                    e.Cancel = true;
                    // Back stays enabled after this navigation is refused.
                    EnableControlButtons(WizardButtons.Back);
                }
            }
        }
    }
}
